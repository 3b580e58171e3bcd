// Test helpers: a fresh world built with the example's own scene builders, driven as the example drives it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    // The game's web requests stay on this machine: a closed loopback port until a test starts the records server stand-in.
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Loopback() => System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:1");

    public static void Open(string scene, System.Action before = null)
    {
        Host.Reset();
        before?.Invoke();
        Random.InitState(7);
        Scenes.Register();
        Host.Load(scene);
        Host.Step();
        Host.Step();
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static string Text(string name) => Get<Text>(name).text;
    public static int Plays(string name) => Get<AudioSource>(name).plays;
    public static void Press(string name, string method, object value = null) => Pointer.Press(name, method, value);
    public static void Tap(string name) => Pointer.Tap(Pointer.Pixel(name).Value);
    public static void Tap(float x, float y) => Pointer.Tap(new Vector2(x, y));
    /// <summary>Steps frames until the condition holds, for at most that much game time.</summary>
    public static bool Until(System.Func<bool> condition, float seconds = 10)
    {
        for (int i = 0; i < seconds / Host.Frame && !condition(); i++) Host.Step();
        return condition();
    }

    /// <summary>Steps frames, 10 ms apart, until the condition holds: for waits on web requests.</summary>
    public static bool Web(System.Func<bool> condition)
    {
        for (int i = 0; i < 3000 && !condition(); i++) { System.Threading.Thread.Sleep(10); Host.Step(); }
        return condition();
    }

    /// <summary>A level with its robot, before the tutorial's GO.</summary>
    public static void Level(string scene = "scene01", System.Action before = null)
    {
        Open(scene, before);
        Assert.True(Until(() => Find("player") != null));
        Host.Step();
    }

    /// <summary>The tutorial's right and left arrows, then the run starts 1.2 s after GO.</summary>
    public static void Go()
    {
        Press("tutorial", "pulsadoDerecho");
        Press("tutorial", "pulsadoIzquierdo");
        Host.Run(1.3f);
    }

    public static scriptPlayer Player => Get<scriptPlayer>("player");
    public static Rigidbody2D Body => Get<Rigidbody2D>("player");
    public static GameObject Spawn(string template, float x, float y) => (GameObject)Object.Instantiate(Find(template), new Vector3(x, y, 0), Quaternion.identity);

    public static string Scene => Application.loadedLevelName;
}
