/*
 * Places a fuel prefab as a child of the terrain at every 150th curve node, starting from node
 * 150. Each pickup sits one curve step behind node i-4 and 1.5 units above it, at local z 0.
 */
using UnityEngine;

public class GenerateRoad : MonoBehaviour {

	public GameObject fuel;
	
	private	e2dTerrain terrain;
	
	private int k;
	
	bool places = false;
	
	void Start()
	{
		terrain = gameObject.GetComponent<e2dTerrain>();
		
		for(int i = 0;i<terrain.TerrainCurve.Count;i++)
		{
      if(i%150==0 && i>4)
      {
        Vector2 nodePos = terrain.TerrainCurve[i - 4].position;
        Vector2 deltaPos = terrain.TerrainCurve[i - 3].position - nodePos;

        GameObject go = Instantiate(fuel, nodePos,
          Quaternion.identity) as GameObject;
        
        go.transform.parent = terrain.gameObject.transform;
        // The world position given to Instantiate is replaced here. Example: for i = 150 the local
        // position is 2*node146 - node147.
        go.transform.localPosition = nodePos - deltaPos;
        go.transform.localPosition = new Vector3(go.transform.localPosition.x, 
                                                   go.transform.localPosition.y + 1.5f,
                                                   0);
      }
		}


		
	}
	
	
	
	
	void Update () {
	
	}
	
	
}
