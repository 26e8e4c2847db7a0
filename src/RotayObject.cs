/*
 * Spins rotay around Z at speedroty degrees per second. Each frame it also draws a line from
 * tagetdich to taget with a LineRenderer added in Start.
 */
using UnityEngine;

public class RotayObject : MonoBehaviour
{
    public GameObject rotay;
    public float speedroty;
    public GameObject childposition;
    public GameObject taget;
    public GameObject tagetdich;
    public Color c1 = Color.yellow;
    public Color c2 = Color.red;
    public int lengthOfLineRenderer = 2;
    // Use this for initialization
    void Start()
    {
        LineRenderer lineRenderer = gameObject.AddComponent<LineRenderer>();
        // The built-in "Particles/Additive" shader is looked up by name at runtime.
        lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
        lineRenderer.SetColors(c1, c2);
        lineRenderer.SetWidth(0.04f, 0.04f);
        lineRenderer.SetVertexCount(lengthOfLineRenderer);
    }

    // Update is called once per frame
    void Update()
    {
        rotay.transform.Rotate(new Vector3(0, 0, speedroty * Time.deltaTime));
        var lineRenderer = GetComponent<LineRenderer>();
        // Indices 0 and 1 are written, so lengthOfLineRenderer must be at least 2.
        var points = new Vector3[lengthOfLineRenderer];
        points[0] = tagetdich.transform.position;
        points[1] = taget.transform.position;
        lineRenderer.SetPositions(points);
    }
}
