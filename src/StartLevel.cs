using UnityEngine;

public class StartLevel : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Goes through the loading scene, which reads the chosen level.
    /// </summary>
    void OnClick() {
        Debug.Log("STARTING");
        Application.LoadLevelAsync("Loading");
    }
}
