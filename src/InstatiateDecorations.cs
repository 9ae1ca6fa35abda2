/*
 * Places a random decoration prefab as a child of the terrain at every 250th curve node after node
 * 0. Each one sits one curve step beyond its node, 3 units higher, at local z -1 so it draws in
 * front of the terrain.
 */
using UnityEngine;

public class InstatiateDecorations : MonoBehaviour {
  public GameObject[] decorations;
  private e2dTerrain terrain;
	// Use this for initialization
	void Start () {
    terrain = gameObject.GetComponent<e2dTerrain>();
    
    for (int i = 0; i < terrain.TerrainCurve.Count; i++)
    {
      if (i % 250 == 0 && i != 0)
      {
        // The integer Random.Range excludes its upper bound, so indx stays a valid array index.
        int indx = Random.Range(0, decorations.Length);
        Vector2 nodePos = terrain.TerrainCurve[i].position;
        Vector2 deltaPos = terrain.TerrainCurve[i - 1].position - nodePos;
        GameObject go = Instantiate(
                              decorations[indx], 
                              nodePos, 
                              Quaternion.identity) as GameObject;
        go.transform.parent = terrain.gameObject.transform;
        // This equals 2*node(i) - node(i-1), extending the last curve segment past the node.
        go.transform.localPosition = nodePos - deltaPos;
        go.transform.localPosition = new Vector3(go.transform.localPosition.x, 
                                                   go.transform.localPosition.y + 3.0f, 
                                                   -1.0f);
      }

    }
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
