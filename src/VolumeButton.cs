/*
 * Toggles the global listener volume between 1 and 0 on click and swaps the button texture. The
 * saved flag is the inverse of the volume: 0 means sound on.
 */
using UnityEngine;

public class VolumeButton : MonoBehaviour {
	
	private int vol = 0;
  
  public UITexture sp;
  public Texture on;
  public Texture off;
  public bool change = false;
	
	void Start()
	{
		vol = PlayerPrefs.GetInt("Volume");
		
		switch(vol)
		{
			case 0:
        if(!change)
        { 
				vol = 1;
          sp.mainTexture = on;
          change = true;
        }
				break;
			case 1:
        if(!change)
        {
				vol = 0;
          sp.mainTexture = off;
          change = true;
        }
				break;
		}
    change = false;
    AudioListener.volume = vol;
    Debug.Log("Volume: " + vol);
	}
	
	
	
	void Update () {
	
	}
	
	void Set()
	{
		

		switch(vol)
		{
			case 0:
        if(!change)
        { 
				vol = 1;
          sp.mainTexture = on;
          change = true;
        }
				break;
			case 1:
        if(!change)
        {
				vol = 0;
          sp.mainTexture = off;
          change = true;
        }
				break;
		}
    
    change = false;
    
		// The listener still holds the old volume here. Turning sound off (1 to 0) saves 1, and on
		// the next Start that 1 becomes volume 0 with the off texture.
		PlayerPrefs.SetInt("Volume", (int)AudioListener.volume);
		AudioListener.volume = vol;
    
    Debug.Log("Volume: " + vol);
	}
	
	
	
	void OnClick()
	{
		Set();
	}
}
