// Stand-in for Unity's engine, not Unity itself: the built-in components, assets, time and screen
// that BitBeasts' scripts call. Nothing is drawn; a sound that plays is reported on standard output.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
        public bool flipX;
        public int sortingOrder;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    // An orthographic camera of Unity's default size, 5 units from its centre to the screen's top
    public class Camera : Component
    {
        public static Camera main
        {
            get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = 2 * 5f;
            float width = height * Screen.width / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x / Screen.width - 0.5f) * width, centre.y + (position.y / Screen.height - 0.5f) * height, centre.z + position.z);
        }
    }

    // Game time: each frame of the loop is a fixed step
    public static class Time
    {
        public static float deltaTime
        {
            get { return 1f / 60; }
        }

        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; private set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }
}
