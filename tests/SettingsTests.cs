/*
 * Checks how the game gets its settings: the built-in text, the offline path that keeps the stored
 * json, and the online path where a version file decides whether the params file is downloaded and
 * stored. Online runs send the connection probe through a local proxy and serve both files from
 * temp files.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class SettingsTests
{
  public static string BuiltIn(int interval = 5)
  {
    // Reads the private answer field of a new JSonserial by reflection and swaps interval 5 for
    // the given value; if that exact text is absent, the string comes back unchanged.
    var answer = typeof(JSonserial).GetField("answer", BindingFlags.Instance | BindingFlags.NonPublic);
    return ((string)answer.GetValue(new JSonserial())).Replace("\"interval\":5", "\"interval\":" + interval);
  }

  static string File(string text)
  {
    // Returns a file URI to a temp file holding the text, so the scripts can load it as a URL.
    string path = Path.GetTempFileName();
    System.IO.File.WriteAllText(path, text);
    return new Uri(path).AbsoluteUri;
  }

  /// <summary>
  /// A menu start whose connection probe is answered by a proxy on this machine, with the version
  /// and params served from files.
  /// </summary>
  static void Online(string version, string parameters, Action seed, Func<bool> done)
  {
    // Port 0 lets the operating system pick a free port, which is read back below for http_proxy.
    var proxy = new TcpListener(IPAddress.Loopback, 0);
    proxy.Start();
    Task.Run(() =>
    {
      try
      {
        // Each connection gets one read and a fixed 200 reply of ok; stopping the listener makes
        // the accept throw, which ends the loop.
        while (true)
          using (var client = proxy.AcceptTcpClient())
          {
            var stream = client.GetStream();
            stream.Read(new byte[4096], 0, 4096);
            stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
          }
      }
      catch (SocketException) { }
    });
    try
    {
      // The proxy variable is set inside seed, after Host.Start and before the single menu frame;
      // the URLs are set after that frame.
      Play.Menu(() => { Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port); seed(); }, 1);
      var check = Play.Get<CheckParams>("Params");
      check.versionUrl = File(version);
      check.parametersUrl = File(parameters);
      Play.Until(done);
    }
    finally
    {
      proxy.Stop();
      // Restores the dead proxy so later tests stay offline.
      Play.Offline();
    }
  }

  [Fact]
  public void OfflineCountsNoInetAndKeepsTheStoredSettings()
  {
    Play.Menu(() => PlayerPrefs.SetString("json", BuiltIn(9)));
    // The failed probe stores NoInet as 1, and the stored json with interval 9 stays in force.
    Play.Until(() => PlayerPrefs.GetFloat("NoInet") == 1);
    Assert.Equal(9, StaticParams.interval);
    Assert.False(CheckParams.internet);
  }

  [Fact]
  public void NewVersionDownloadsAndStoresTheParams()
  {
    string parameters = BuiltIn(7);
    // Stored version 1 differs from the served 2, so the served params are stored along with the
    // new version.
    Online("2", parameters, () => PlayerPrefs.SetString("version", "1"), () => PlayerPrefs.GetString("json") == parameters);
    Assert.Equal("2", PlayerPrefs.GetString("version"));
    Assert.Equal(7, StaticParams.interval);
  }

  [Fact]
  public void UnchangedVersionReusesTheStoredJson()
  {
    string stored = BuiltIn(9);
    // Both sides are at version 2, so the served params (interval 7) are ignored and the stored
    // json (interval 9) is used.
    Online("2", BuiltIn(7), () => { PlayerPrefs.SetString("version", "2"); PlayerPrefs.SetString("json", stored); },
      () => Play.Logged("This is old version") == 1);
    Assert.Equal(stored, PlayerPrefs.GetString("json"));
    Assert.Equal(9, StaticParams.interval);
  }

  [Fact]
  public void DebugUnlocksEveryLevelAndCar()
  {
    Host.Start();
    Play.Do("run 1");
    // debug is turned on after the first frame; the next frame is expected to unlock everything,
    // checked here on levellock5 and car4.
    Play.Get<CheckParams>("Params").debug = true;
    Play.Do("run 1");
    Assert.Equal(1, PlayerPrefs.GetInt("levellock5"));
    Assert.Equal(1, PlayerPrefs.GetInt("car4"));
  }
}
