// The start of the game: does the engine's part with the stand-ins of stubs/. It hands the build's
// scenes to the engine, starts in scene 0 and passes typed touches and frames to the scripts.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
  /// <summary>Starts the engine afresh and lays out scene 0; the menu follows in the next frame.</summary>
  public static void Start()
  {
    Engine.Reset();
    Scenes.Register();
    Engine.LoadLevel(0);
  }

  /// <summary>Carries out one command and returns what it prints.</summary>
  public static string Do(string command)
  {
    string[] words = command.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
    string verb = words.Length > 0 ? words[0] : "", arg = words.Length > 1 ? words[1] : "";
    int frames;
    if (verb == "run" && int.TryParse(arg, out frames))
    {
      for (int i = 0; i < frames; i++) Engine.Frame(1 / 60f);
      return "";
    }
    if (verb == "show")
      return string.Concat(Engine.Live().Select(g => g.GetComponent<UILabel>()).Where(l => l != null && l.enabled)
        .Select(l => l.name + ": " + l.text + "\n"));
    if (verb != "click" && verb != "press") return "unknown command: " + command + "\n";
    var target = GameObject.Find(arg);
    if (target == null) return "no active object named " + arg + "\n";
    if (verb == "click") target.SendMessage("OnClick");
    else target.SendMessage("OnPress", true);
    return "";
  }

  static void Main()
  {
    Start();
    Do("run 2");
    string line;
    while ((line = Console.ReadLine()) != null) Console.Write(Do(line));
  }
}
