using UnityEngine;

/// <summary>
/// A pooled score star: shows "+value", adds its values, then hides so the pool can reuse it.
/// </summary>
public class StarMove : MonoBehaviour
{
    public int addcoint;
    public int addgold;
    public TextMesh tex;

    public void GetEnable()
    {
        Uimanager.instance.UpDateData(1, addcoint);
        Uimanager.instance.UpDateData(0, addgold);
        Invoke("Hide", 0.5f);
    }
    void Hide()
    {
        gameObject.SetActive(false);
    }
}
