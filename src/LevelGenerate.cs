using UnityEngine;

public class LevelGenerate : MonoBehaviour 
{
	public int Index = 0;
	public GameObject[] road; 
	public int[] roadIndexes;
	public GameObject spawnPoint;

	public GameObject previuslyRoad;

	void Start () 
	{
	
	}

	// Update is called once per frame
	void Update () 
	{
		
	}

	public void Create()
	{
		// Places the next piece at the previous piece's end point; Index wraps, so pieces repeat
		// in roadIndexes order.
		GameObject roads = Instantiate(road[roadIndexes[Index]], spawnPoint.transform.position, spawnPoint.transform.rotation) as GameObject;

		Index +=1;

		if(Index >= roadIndexes.Length)
		{
			Index = 0;
		}

		// The piece the new one follows; it is destroyed when the piece after the new one is laid.
		GameObject current = spawnPoint.transform.parent.gameObject;
		// Each road prefab needs a child named "spawn", or this throws.
		spawnPoint = roads.transform.FindChild("spawn").gameObject;

		if(previuslyRoad != null)
		{
			Destroy(previuslyRoad);
		}
		previuslyRoad = current;

	}
}
