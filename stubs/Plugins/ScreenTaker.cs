// Stand-in for the ScreenTaker screenshot plug-in: hands a blank texture of the asked size to the callback at once.
using System;
using UnityEngine;

public class ScreenTaker
{
    public static readonly ScreenTaker instance = new ScreenTaker();

    /// <summary>Last texture handed out (null before the first capture).</summary>
    public static Texture2D LastCapture;
    public static int LastWidth;
    public static int LastHeight;
    public static int CaptureCount;

    /// <summary>Captures the area of rect (its rect size, rounded; the whole screen if rect is null). camera may be null.</summary>
    public void CaptureRect(RectTransform rect, Action<Texture2D> onCaptured, TextureFormat format, Camera camera)
    {
        int w, h;
        if (rect == null) { w = Screen.width; h = Screen.height; }
        else
        {
            Rect r = rect.rect;
            w = (int)Math.Round(Math.Abs(r.width));
            h = (int)Math.Round(Math.Abs(r.height));
        }
        Capture(w, h, format, onCaptured);
    }

    public void CaptureScreen(Action<Texture2D> onCaptured, TextureFormat format)
    {
        Capture(Screen.width, Screen.height, format, onCaptured);
    }

    static void Capture(int w, int h, TextureFormat format, Action<Texture2D> onCaptured)
    {
        if (w < 1) w = 1;
        if (h < 1) h = 1;
        var texture = new Texture2D(w, h, format, false);
        LastCapture = texture;
        LastWidth = w;
        LastHeight = h;
        CaptureCount++;
        UnityEngine.Debug.Log("[ScreenTaker] captured " + w + "x" + h);
        if (onCaptured != null) onCaptured(texture);
    }
}
