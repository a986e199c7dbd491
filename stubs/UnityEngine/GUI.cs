// Stand-in for Unity's immediate-mode GUI (UnityEngine.dll): nothing is rendered; each call keeps
// what it draws, in screen pixels, for the host to show, and GUI.Button answers the frame's click.

namespace UnityEngine {
    public static class GUI {
        static GUISkin current;
        public static Matrix4x4 matrix;

        /// <summary>Setting null falls back to the default skin.</summary>
        public static GUISkin skin { get => current; set => current = value ?? EngineHost.defaultSkin; }

        public static bool Button(Rect position, string text) => Button(position, text, skin.button);

        /// <summary>True when the frame's click, mapped back through matrix, lies in position. The
        /// first button that takes the click uses it up.</summary>
        public static bool Button(Rect position, string text, GUIStyle style) {
            Draw("button", position, text, style);
            if (EngineHost.click is Vector3 click && position.Contains(matrix.inverse.MultiplyPoint(click))) {
                EngineHost.click = null;
                return true;
            }
            return false;
        }

        public static void Box(Rect position, string text, GUIStyle style) => Draw("box", position, text, style);

        public static void Label(Rect position, string text, GUIStyle style) => Draw("label", position, text, style);

        public static void DrawTexture(Rect position, Texture image) => Draw("texture", position, image?.name, null);

        static void Draw(string kind, Rect position, string text, GUIStyle style) {
            Vector3 from = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
            Vector3 to = matrix.MultiplyPoint(new Vector3(position.xMax, position.yMax, 0));
            string shown = string.IsNullOrEmpty(text) ? style?.name : text.Replace("\n", "\\n");
            EngineHost.drawn.Add($"{kind} \"{shown}\" at {from.x},{from.y} size {to.x - from.x}x{to.y - from.y}");
        }
    }

    public class GUISkin : Object {
        public GUIStyle label = new GUIStyle { name = "label" };
        public GUIStyle button = new GUIStyle { name = "button" };
    }

    public class GUIStyle {
        public string name;
        public int fontSize;
    }

    public class Texture : Object {
    }

    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float xMax => x + width;
        public float yMax => y + height;

        public bool Contains(Vector3 point) => point.x >= x && point.x < xMax && point.y >= y && point.y < yMax;
    }

    /// <summary>Keeps a translation and a scale: the scripts only build TRS with no rotation.</summary>
    public struct Matrix4x4 {
        Vector3 translation, scale;

        public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { translation = pos, scale = s };

        public Matrix4x4 inverse => TRS(new Vector3(-translation.x / scale.x, -translation.y / scale.y, -translation.z / scale.z),
            Quaternion.identity, new Vector3(1 / scale.x, 1 / scale.y, 1 / scale.z));

        public Vector3 MultiplyPoint(Vector3 point) =>
            new Vector3(point.x * scale.x + translation.x, point.y * scale.y + translation.y, point.z * scale.z + translation.z);
    }

    public static class Screen {
        public static int width { get; private set; }
        public static int height { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen) {
            Screen.width = width;
            Screen.height = height;
        }
    }
}
