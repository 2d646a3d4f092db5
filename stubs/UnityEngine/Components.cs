// Stand-in for the Unity engine's components and assets. There is no renderer, no real physics and
// no audio: sprites, clips and textures are named placeholders, and a sound is a log line.
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        // One physics step of 0.02 s.
        public void AddForce(Vector2 force) => velocity += force * (0.02f / mass);
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    // A GUI element stands at transform.position in screen fractions.
    public class GUIElement : Behaviour
    {
        internal virtual Rect area => new Rect(transform.position.x * Screen.width, transform.position.y * Screen.height, 0, 0);

        public bool HitTest(Vector3 screenPosition) => area.Contains(screenPosition);
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;

        // About fontSize/2 pixels a character and fontSize high.
        internal override Rect area => new Rect(base.area.x, base.area.y, text.Length * fontSize / 2f, fontSize);
    }

    public class GUITexture : GUIElement
    {
        public Texture2D texture;
        public Rect pixelInset;

        internal override Rect area => new Rect(base.area.x + pixelInset.x, base.area.y + pixelInset.y, pixelInset.width, pixelInset.height);
    }

    public class GUILayer : Behaviour
    {
        // The last drawn element under the point, or null.
        public GUIElement HitTest(Vector3 screenPosition) => Under(screenPosition);

        internal static GUIElement Under(Vector3 point) => Host.Active<GUIElement>().LastOrDefault(e => e.enabled && e.HitTest(point));
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Host.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Animator : Behaviour { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class AudioSource : Component
    {
        // No audio device: the clip's name is logged.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("Sound: " + clip?.name);
    }
}
