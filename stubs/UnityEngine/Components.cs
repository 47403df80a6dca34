// Stand-in for the Unity engine, not Unity itself: the 2D renderer and collider types, Input and
// Application that the game's scripts call.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A placeholder picture: nothing is drawn, only its name is kept.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    /// <summary>
    /// A circle of radius around the position plus offset, the offset turned with the object.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
        public Vector2 offset;
        public bool isTrigger;
    }

    public class Collision2D
    {
        /// <summary>
        /// The other collider of the contact.
        /// </summary>
        public Collider2D collider { get; internal set; }

        public GameObject gameObject
        {
            get { return this.collider.gameObject; }
        }
    }

    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow,
        RightControl,
        W,
        A,
        S,
        D,
        Q
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>
    /// Reads the keys and touches the host gives the current frame.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches
        {
            get { return Engine.touches; }
        }

        public static bool GetKey(KeyCode key)
        {
            return Engine.held.Contains(key);
        }

        /// <summary>
        /// True only on the first frame the key is held.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.pressed.Contains(key);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public static class Application
    {
        /// <summary>
        /// The host runs while this is true.
        /// </summary>
        public static bool isPlaying = true;

        public static void Quit()
        {
            isPlaying = false;
        }
    }
}
