/*
 * Keeps one music source alive across scenes. It applies the saved volume flag at start and
 * switches between the menu track (sounds[0]) and the other track (sounds[1]).
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
  public AudioClip[] sounds;
  private int levelIndex;
  public GameObject show;
  public GameObject hide;
  private AudioSource source;
  private bool menu = false;

  void Start()
  {
    levelIndex = 0;
    DontDestroyOnLoad(gameObject);
    int volume =  PlayerPrefs.GetInt("Volume");
    // VolumeButton saves 1 when the sound is off.
    AudioListener.volume = 1 - volume;
    source = gameObject.GetComponent<AudioSource>();
    changeMusic(true);
  }
  
  public void changeMusic(bool _menu)
  {
    if (_menu)
    {
      // Returns early when the mode is unchanged, so the current track keeps playing. Because menu
      // starts false, the first call from Start plays sounds[0].
      if (menu) return;
      
      source.clip = sounds[0];
      menu = true;
    }
    else
    {
      if (!menu) return;
      source.clip = sounds[1];
      menu = false;
    }
    source.Play();
  }
}
