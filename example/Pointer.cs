// The host's input: a tap on a screen pixel or on the pixel under an object (through the main camera), and UI events.
using System;
using UnityEngine;

public static class Pointer
{
    /// <summary>The touch begins, ends next frame, and then the frames pass as after a UI event.</summary>
    public static void Tap(Vector2 pixel)
    {
        Host.Touch(new Touch { position = pixel, phase = TouchPhase.Began });
        Host.Step();
        Host.Touch(new Touch { position = pixel, phase = TouchPhase.Ended });
        Host.Step();
        Host.Touch();
        Settle();
    }

    /// <summary>A UI event: the method is sent to the named object.</summary>
    public static void Press(string name, string method, object value = null)
    {
        var target = GameObject.Find(name);
        if (target == null) { Console.WriteLine("no active object " + name); return; }
        target.SendMessage(method, value);
        Settle();
    }

    /// <summary>Two frames, and two more while they load a level, so that what a load starts has started.</summary>
    public static void Settle()
    {
        string scene;
        int loads = 0;
        do
        {
            scene = Application.loadedLevelName;
            Host.Step();
            Host.Step();
        } while ((scene != Application.loadedLevelName || Host.Loading) && ++loads < 5);
    }

    /// <summary>Waits for the web requests on their way, a frame after each answer so that the game reads it (10 s at most).</summary>
    public static void Answers()
    {
        for (int waited = 0; Host.Busy && waited < 1000; waited++)
        {
            System.Threading.Thread.Sleep(10);
            if (!Host.Busy) Host.Step();
        }
    }

    public static Vector2? Pixel(string name)
    {
        var o = GameObject.Find(name);
        var cam = Camera.main;
        if (o == null || cam == null) { Console.WriteLine("no active object " + name); return null; }
        Vector2 d = o.transform.position - cam.transform.position;
        float h = cam.orthographicSize, wide = h * Screen.width / Screen.height;
        return new Vector2((d.x / wide + 1) / 2 * Screen.width, (d.y / h + 1) / 2 * Screen.height);
    }
}
