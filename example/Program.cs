// The example host: it does the engine's part for the scripts in src/. It loads the splash scene, steps frames, reads
// commands from standard input and prints what the screen shows. Screen pixels count from the bottom left, as touches do.
//   wait S                 runs S seconds of game time
//   tap X Y | tap NAME     touches a pixel, or where that object is on screen (the touch begins, then ends next frame)
//   press NAME METHOD [T]  a UI event: METHOD is sent to the named object, with the text T when given ("" for an empty one)
//   show | show NAME       the scene, its texts and the sounds playing | that object's state
// Frames pass after each tap and press, so that a scene it loads has started when the next command comes, and after
// each command the host waits for the answers to the game's web requests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var heard = new Dictionary<AudioSource, int>();
Scenes.Register();
Host.Load("splash");
Host.Step();
string line;
while (!Host.Quit && (line = Console.ReadLine()) != null)
{
    var w = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 0 || w[0].StartsWith("#")) continue;
    Console.WriteLine("> " + line.Trim());
    var rest = line.Trim().Substring(w[0].Length).Trim();
    switch (w[0])
    {
        case "wait":
            Host.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
            break;
        case "tap":
            var at = w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x) && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var y)
                ? new Vector2(x, y) : Pointer.Pixel(rest);
            if (at is Vector2 p) Pointer.Tap(p);
            break;
        case "press":
            if (w.Length < 3) goto default;
            Pointer.Press(w[1], w[2], w.Length > 3 ? (w[3] == "\"\"" ? "" : w[3]) : null);
            break;
        case "show":
            if (w.Length > 1) ShowObject(rest); else Show();
            break;
        default:
            Console.WriteLine("commands: wait S | tap X Y | tap NAME | press NAME METHOD [TEXT] | show [NAME]");
            break;
    }
    Pointer.Answers();
}
if (Host.Quit) Console.WriteLine("the game quit");

static bool Shown(GameObject o) => o.activeInHierarchy && (o.transform.parent == null ? o.transform.localScale.x != 0 : o.transform.localScale.x != 0 && Shown(o.transform.parent.gameObject));

void Show()
{
    Console.WriteLine("scene " + Application.loadedLevelName);
    var live = World.objects.Where(Shown).ToArray();
    foreach (var t in live.Select(o => o.GetComponent<Text>()).Where(t => t != null && !string.IsNullOrEmpty(t.text)))
        Console.WriteLine("  " + t.gameObject.name + ": " + t.text + (t.color.a == 0 ? "" : $" ({t.fontSize} pt, {t.color})"));
    // Text meshes on one height make one line, read left to right (one in the place of another hides it); a bold one is marked with *.
    foreach (var row in live.Select(o => o.GetComponent<TextMesh>()).Where(t => t != null).GroupBy(t => t.transform.position.y).OrderByDescending(g => g.Key))
        Console.WriteLine("  | " + string.Join(" ", row.GroupBy(t => t.transform.position.x).OrderBy(g => g.Key).Select(g => g.Last()).Select(t => t.text + (t.fontStyle == FontStyle.Bold ? "*" : ""))));
    var sources = live.SelectMany(o => o.GetComponents<AudioSource>()).ToArray();
    var played = sources.Where(a => a.plays > heard.GetValueOrDefault(a)).Select(a => a.gameObject.name).ToArray();
    foreach (var a in sources) heard[a] = a.plays;
    if (played.Length > 0) Console.WriteLine("  sounds played since the last show: " + string.Join(", ", played));
    var playing = sources.Where(a => a.isPlaying).Select(a => a.gameObject.name).ToArray();
    if (playing.Length > 0) Console.WriteLine("  sounds playing (started, not stopped): " + string.Join(", ", playing));
}

static void ShowObject(string name)
{
    var o = World.objects.FirstOrDefault(g => g.name == name && !g.removed);
    if (o == null) { Console.WriteLine("no object " + name); return; }
    var sprite = o.GetComponent<SpriteRenderer>()?.sprite ?? o.GetComponent<Image>()?.sprite;
    Console.WriteLine($"  {name}: {(o.activeInHierarchy ? "active" : "inactive")}, position {o.transform.position}, scale {o.transform.localScale}, sprite {(sprite ? sprite.name : "none")}");
}
