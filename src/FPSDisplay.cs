/*
 * Shows a smoothed frame time and frame rate in the top-left corner through Unity's immediate-mode
 * GUI. Update keeps the running average, and OnGUI reads it to draw the label.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    float deltaTime = 0.0f;

    void Update()
    {
        // This is a moving average that weights each new frame by 0.1. For example, from 0.016 s a
        // 0.026 s frame gives 0.016 + 0.001 = 0.017 s. Unscaled time keeps timeScale changes from
        // skewing the reading.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;
        
        var style = new GUIStyle();

        // Integer division sizes the label by screen height. A 1080-pixel screen gives a 21-pixel
        // box and a 36-point font.
        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 2 / 60;
        style.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}
