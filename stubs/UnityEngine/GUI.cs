// Stand-in for Unity's immediate-mode GUI (not Unity itself): nothing is rendered; each frame's
// buttons, labels, boxes and textures are kept in drawn, and a button is pressed by this frame's tap.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Color color = Color.white;
        /// <summary>This frame's tap, in GUI coordinates (from the top left).</summary>
        public static Vector2? click;
        public static List<(string kind, string text, Rect rect)> drawn = new List<(string kind, string text, Rect rect)>();

        static bool Draw(string kind, Rect r, string text)
        {
            drawn.Add((kind, text, r));
            return click.HasValue && r.Contains(click.Value);
        }

        public static bool Button(Rect r, string text, GUIStyle style) => Draw("button", r, text);
        public static void Label(Rect r, string text, GUIStyle style) => Draw("label", r, text);
        public static void Box(Rect r, string text, GUIStyle style) => Draw("box", r, text);
        public static void DrawTexture(Rect r, Texture t, ScaleMode mode = ScaleMode.StretchToFill) => Draw("texture", r, t?.name + " alpha " + color.a.ToString("0.00"));
    }

    public enum TextAnchor { UpperLeft, UpperCenter, MiddleLeft, MiddleCenter }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public TextAnchor alignment;
        public bool wordWrap;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle() { }

        /// <summary>A copy of the current skin's style of that name.</summary>
        public GUIStyle(string name)
        {
            GUIStyle o = GUI.skin.GetStyle(name);
            font = o.font;
            fontSize = o.fontSize;
            alignment = o.alignment;
            wordWrap = o.wordWrap;
            normal.textColor = o.normal.textColor;
        }
    }

    public class GUISkin
    {
        public GUIStyle button = new GUIStyle(), box = new GUIStyle(), label = new GUIStyle(), textField = new GUIStyle();
        public GUIStyle GetStyle(string name) => name == "button" ? button : name == "box" ? box : name == "label" ? label : textField;
    }

    public class Font : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
}
