// Stand-in for the 2D terrain asset: a terrain whose curve is a list of nodes, filled by the scene.
using System.Collections.Generic;
using UnityEngine;

public class e2dTerrain : MonoBehaviour
{
  public List<e2dTerrainNode> TerrainCurve = new List<e2dTerrainNode>();
}

public class e2dTerrainNode
{
  public Vector2 position;
}
