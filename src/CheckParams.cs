/*
 * Tests the network, then compares a remote version string with the one saved in PlayerPrefs. It
 * hands either freshly downloaded parameter text or the cached "json" pref to the JSonserial on
 * the Params object. The chain is Awake, then checkInternetConnection, then checkVersion, then
 * GetParams. Each step starts the next only on success.
 */
using UnityEngine;
using System.Collections;

public class CheckParams : MonoBehaviour
{

  public string versionUrl;
  public string parametersUrl;
  public bool debug;
  public string noInet = "NoInet";
  private string version;
  private bool useVersion = true;
  public static bool internet = false;

  void Awake()
  {
    version = PlayerPrefs.GetString("version");
    // The first yield waits for a network reply, so Start has set useVersion before checkVersion
    // reads it.
    StartCoroutine("checkInternetConnection");
  }


  void Start()
  {
    // Debug mode turns off version gating, so parameters are always downloaded, and it writes
    // unlock flags for levels and cars.
    if (debug)
    {
      parametersUrl = "file:///c://Users/Prileren/Desktop/params.txt";
      useVersion = false;
      PlayerPrefs.SetInt("levellock4", 1);
      PlayerPrefs.SetInt("levellock3", 1);
      PlayerPrefs.SetInt("levellock2", 1);
      PlayerPrefs.SetInt("levellock5", 1);
      PlayerPrefs.SetInt("car0", 1);
      PlayerPrefs.SetInt("car1", 1);
      PlayerPrefs.SetInt("car2", 1);
      PlayerPrefs.SetInt("car3", 1);
      PlayerPrefs.SetInt("car4", 1);
    }
    else
    {
      useVersion = true;
    }
  }

  void Update()
  {

  }

  IEnumerator checkInternetConnection()
  {
    Debug.Log(PlayerPrefs.GetFloat(noInet));
    WWW www = new WWW("http://google.com");
    yield return www;
    if (www.error != null)
    {
      // Keeps a running count of failed connection checks under the noInet key.
      PlayerPrefs.SetFloat(noInet, PlayerPrefs.GetFloat(noInet) + 1);
      internet = false;
      GameObject.Find("Params").GetComponent<JSonserial>().WithOutinternet();
    }
    else
    {
      internet = true;
      StartCoroutine("checkVersion");
    }
  }
  
  IEnumerator checkVersion()
  {
    WWW www = new WWW(versionUrl);
    yield return www;
    string newVersion = www.text;
    Debug.Log("Version: " + newVersion);
    // The code downloads when the version fetch succeeded and differs from the saved one, or
    // whenever useVersion is false. A failed fetch with gating on falls through to the cached
    // path.
    if ((www.error == null && newVersion != version) || !useVersion)
    {
      Debug.Log("This is new version");
      version = newVersion;
      PlayerPrefs.SetString("version", version);
      StartCoroutine("GetParams");
    }
    else
    {
      Debug.Log("This is old version");
      // Loads the cached parameters without writing them back.
      GameObject.Find("Params").GetComponent<JSonserial>().SerializateWithoutSave(PlayerPrefs.GetString("json"));
      
    }
  }

  IEnumerator GetParams()
  {
    WWW www = new WWW(parametersUrl);
    yield return www;
    string answ = www.text;
    // On a download error nothing is passed on, so JSonserial gets no data from this path.
    if (www.error == null) GameObject.Find("Params").GetComponent<JSonserial>().Ser(answ);
  }

}
