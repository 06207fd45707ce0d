/*
 * Lays out a flat grid of copies of one plane prefab around this object at startup and parents
 * them under it.
 */
using UnityEngine;

public class Grid : MonoBehaviour
{
    [SerializeField]
    int xCount;
    [SerializeField]
    int zCount;
    [SerializeField]
    GameObject plane;
    [SerializeField]
    float gridsize;

    void Start()
    {

        // Indices run from -count to count - 1, so xCount 2 gives columns at -2, -1, 0 and 1 times
        // gridsize.
        for (int xc = -xCount; xc < xCount; xc++)
        {
            for (int zc = -zCount; zc < zCount; zc++)
            {
                GameObject panel = (GameObject)Instantiate(plane, transform.position + new Vector3(xc * gridsize, 0, zc * gridsize), plane.transform.rotation);

                panel.transform.localScale = new Vector3(gridsize, gridsize, 1);
                panel.transform.SetParent(transform);
                panel.GetComponent<Renderer>().material.mainTextureScale = new Vector2(1, 1);


            }
        }

    }
}
