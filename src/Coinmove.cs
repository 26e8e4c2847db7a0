/*
 * Flies the coin toward the camera's "point_coin" child at speed units per second. Within 0.2
 * units it adds to Uimanager's data and deactivates itself.
 */
using UnityEngine;

public class Coinmove : MonoBehaviour {
    Transform taget;
    public float speed;
    void Start()
    {
        taget= Camerafolow.instance.gameObject.transform.FindChild("point_coin").transform;
    }
	void Update () 
    {
        transform.position = Vector2.MoveTowards(transform.position, taget.position, speed * Time.deltaTime);
        if(Vector2.Distance(transform.position,taget.position) < 0.2f)
        {
            Uimanager.instance.UpDateData(0, 1);
            gameObject.SetActive(false);
        }
	}
}
