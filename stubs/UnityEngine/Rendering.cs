// Stand-in for Unity's engine (not Unity's code): cameras, sprites, animation and the UI's buttons;
// nothing is drawn.
using System.Linq;

namespace UnityEngine
{
    /// <summary>Orthographic: a pixel is 2 × orthographicSize / Screen.height world units from the screen's centre.</summary>
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;

        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        float PixelSize => 2 * orthographicSize / Screen.height;

        /// <summary>
        /// Always orthographic, ignoring rect, unlike Unity, which projects in perspective unless
        /// set orthographic and honours the viewport rect.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position
            + transform.right * ((position.x - Screen.width / 2f) * PixelSize)
            + transform.up * ((position.y - Screen.height / 2f) * PixelSize), transform.forward);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(Vector3.Dot(d, transform.right) / PixelSize + Screen.width / 2f,
                Vector3.Dot(d, transform.up) / PixelSize + Screen.height / 2f, Vector3.Dot(d, transform.forward));
        }
    }

    public class Renderer : Component
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>A blank placeholder: no image.</summary>
    public class Sprite : Object
    {
        public Rect rect, textureRect;
    }

    public class Animation : Behaviour
    {
        string playing;

        public bool isPlaying => playing != null;
        /// <summary>
        /// Any name counts as playing and never stops, unlike Unity's clips.
        /// </summary>
        public void CrossFade(string animation) => playing = animation;
        public bool IsPlaying(string name) => playing == name;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite, overrideSprite;
    }

    public class Button : Component
    {
        public bool interactable = true;

        public Image image => GetComponent<Image>();
    }
}
