/*
 * Calls LevelGenerate.Create once, the first time an object tagged Player enters this trigger.
 * Later entries are ignored.
 */
using UnityEngine;

public class CreateRoad : MonoBehaviour
{
  private LevelGenerate gen;
  private bool created = false;

  void Start()
  {
    gen = GameObject.Find("Generator").GetComponent<LevelGenerate>();
  }


  void Update()
  {

  }

  void OnTriggerEnter(Collider col)
  {
    if (col.tag == "Player" && !created)
    {
      gen.Create();
      created = true;
    }

  }
}
