// Stand-in for the Unity engine, which cannot be had here: immediate-mode GUI. Nothing is rendered;
// each call is written to Engine.Drawn, and a button returns true for a click queued by the host.
using System.Globalization;

namespace UnityEngine
{
    public class Texture : Object { }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        internal bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    public static class GUI
    {
        internal static (float x, float y)? click;

        public static GUISkin skin;

        public static void DrawTexture(Rect position, Texture image) => Engine.Drawn.Add($"DrawTexture {image?.name} {position}");

        public static void Label(Rect position, string text, GUIStyle style) => Engine.Drawn.Add($"Label {text} {position}");

        public static bool Button(Rect position, Texture image) => Press($"Button {image?.name} {position}", position);

        public static bool Button(Rect position, string text, GUIStyle style) => Press($"Button {text} {position}", position);

        /// <summary>The first button of the pass whose rect holds the click takes it.</summary>
        static bool Press(string line, Rect position)
        {
            Engine.Drawn.Add(line);
            if (click is not (float x, float y) || !position.Contains(x, y)) return false;
            click = null;
            return true;
        }
    }
}
