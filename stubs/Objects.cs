// Stand-in for Unity's scene objects (GameObject, its components and MonoBehaviour) and for
// Input, Time and Cursor: only the members that src/ and the example use. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        internal readonly List<Component> Components = new List<Component>();

        public GameObject()
        {
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            Components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    /// <summary>
    /// Has no parent: its local rotation is its rotation.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation = new Quaternion(0f, 0f, 0f, 1f);

        public Vector3 right => localRotation * new Vector3(1f, 0f, 0f);

        public Vector3 forward => localRotation * new Vector3(0f, 0f, 1f);

        /// <summary>
        /// Turns about the transform's own axes.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Light : Behaviour
    {
        public Color32 color;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Calls the method, private too, after that many seconds of game time, and never in the
        /// frame that asked.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time);
        }
    }

    public enum KeyCode
    {
        Space,
        Alpha1,
        Alpha2,
        Alpha3,
        Alpha4,
        Alpha5,
        Alpha6,
        Alpha7,
        Alpha8,
        Alpha9
    }

    /// <summary>
    /// Holds what the example feeds in for the current frame.
    /// </summary>
    public static class Input
    {
        internal static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) => Axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static bool GetKeyDown(KeyCode key) => KeysDown.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
    }
}
