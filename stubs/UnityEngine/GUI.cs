// Stand-in for the Unity engine, not Unity's code: immediate-mode GUI. Rects have their origin top-left.
// The controls drawn in the last frame are kept so that the player can print them.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        MiddleCenter
    }

    public enum EventType
    {
        Repaint
    }

    // The engine calls OnGUI once a frame, for all of that frame's GUI events: that call is the frame's repaint.
    public class Event
    {
        public static readonly Event current = new Event();
        public EventType type = EventType.Repaint;
    }

    public class GUIStyle
    {
        public Font font;
        public TextAnchor alignment;

        /// <summary>
        /// The style name is ignored and a blank style returned, unlike Unity, which looks the name
        /// up in the current skin.
        /// </summary>
        public static implicit operator GUIStyle(string styleName)
        {
            return new GUIStyle();
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle textField = new GUIStyle();
    }

    public static class GUI
    {
        internal class Control
        {
            public string kind;
            public Rect rect;
            public string text;
        }

        internal static readonly List<Control> controls = new List<Control>();
        // What was typed for the next text field.
        internal static string typed;

        public static GUISkin skin = new GUISkin();

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("Button", position, text);
            return Input.click.HasValue && position.Contains(new Vector2(Input.click.Value.x, Screen.height - Input.click.Value.y));
        }

        public static bool Button(Rect position, Texture2D image, GUIStyle style)
        {
            return Button(position, image == null ? "" : image.name, style);
        }

        public static string TextField(Rect position, string text, int maxLength)
        {
            if (typed != null)
            {
                text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
                typed = null;
            }
            Draw("TextField", position, text);
            return text;
        }

        public static void DrawTexture(Rect position, Texture2D image)
        {
            Draw("DrawTexture", position, image == null ? "" : image.name);
        }

        static void Draw(string kind, Rect rect, string text)
        {
            controls.Add(new Control { kind = kind, rect = rect, text = text });
        }
    }
}
