// Drives the game as a player would: the example's scenes and commands, one test at a time.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
  public const string NoNet = "http://127.0.0.1:9";
  public static StringWriter log;

  static Play() { Offline(); }

  /// <summary>The connection probe then fails here and never leaves the machine.</summary>
  public static void Offline()
  {
    Environment.SetEnvironmentVariable("http_proxy", NoNet);
    Environment.SetEnvironmentVariable("HTTP_PROXY", NoNet);
  }

  /// <summary>Starts the game afresh; seed sets saved values before the menu comes up.</summary>
  public static void Menu(Action seed = null, int frames = 2)
  {
    Console.SetError(log = new StringWriter());
    Host.Start();
    if (seed != null) seed();
    Do("run " + frames);
  }

  /// <summary>Picks car 1 and level 1 and starts it, until the car is on the road.</summary>
  public static MainController Level(Action seed = null)
  {
    Menu(seed);
    Do("click Car1", "run 1", "click ToLevels", "run 1", "click Level1", "click Start", "run 4");
    return Car<MainController>();
  }

  public static string Do(params string[] commands) { return string.Concat(commands.Select(Host.Do)); }

  public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

  public static T Car<T>() where T : Component { return GameObject.FindWithTag("Player2").GetComponent<T>(); }

  public static string Label(string name) { return Get<UILabel>(name).text; }

  public static int Logged(string line) { return log.ToString().Split('\n').Count(l => l.TrimEnd() == line); }

  /// <summary>Runs frames until a download the scripts wait for is answered.</summary>
  public static void Until(Func<bool> done)
  {
    for (int i = 0; i < 500 && !done(); i++) { Do("run 1"); Thread.Sleep(10); }
    Assert.True(done());
  }
}
