// Stand-in for the Unity engine's sound, art and effects, which hold values and do nothing else, and
// for WWW, which fetches file:// and http:// addresses for real.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
  public class AudioClip : Object
  {
  }

  public class AudioSource : Behaviour
  {
    public AudioClip clip;
    public bool isPlaying;
    public void Play() { isPlaying = true; }
  }

  public static class AudioListener
  {
    public static float volume = 1;
  }

  public class Texture : Object
  {
  }

  public class Texture2D : Texture
  {
  }

  public class ParticleSystem : Component
  {
    public void Emit(int count) { }
  }

  /// <summary>
  /// A download; a coroutine that yields it resumes when it is done. The http_proxy setting is
  /// honoured as it stands when the download starts.
  /// </summary>
  public class WWW
  {
    readonly Task<string> download;

    public WWW(string url) { download = Fetch(url); }

    static async Task<string> Fetch(string url)
    {
      var uri = new Uri(url);
      if (uri.IsFile) return await File.ReadAllTextAsync(uri.LocalPath);
      var handler = new HttpClientHandler();
      string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
      if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
      using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
        return await client.GetStringAsync(uri);
    }

    public bool isDone { get { return download.IsCompleted; } }
    /// <summary>Empty until done, and after a failure.</summary>
    public string text { get { return download.IsCompletedSuccessfully ? download.Result : ""; } }
    /// <summary>Null on success, as the engine gives it.</summary>
    public string error { get { return download.IsFaulted ? download.Exception.InnerException.Message : null; } }
  }
}
