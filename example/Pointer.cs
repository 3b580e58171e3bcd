// The host's input: a tap on a screen pixel or on the pixel under an object (through the main camera), and UI events.
using System;
using UnityEngine;

public static class Pointer
{
    /// <summary>The touch begins, ends next frame, and one more frame passes.</summary>
    public static void Tap(Vector2 pixel)
    {
        Host.Touch(new Touch { position = pixel, phase = TouchPhase.Began });
        Host.Step();
        Host.Touch(new Touch { position = pixel, phase = TouchPhase.Ended });
        Host.Step();
        Host.Touch();
        Host.Step();
    }

    /// <summary>A UI event: the method is sent to the named object, and a frame passes after the one it is handled in.</summary>
    public static void Press(string name, string method, object value = null)
    {
        var target = GameObject.Find(name);
        if (target == null) { Console.WriteLine("no active object " + name); return; }
        target.SendMessage(method, value);
        Host.Step();
        Host.Step();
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
