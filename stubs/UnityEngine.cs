// Stand-in for the Unity engine (namespace UnityEngine): only the types and members that src/
// uses, kept as plain values. There is no layout pass, rendering, serialization, editor or scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        /// <summary>
        /// The transform comes first: a RectTransform where one is named, as for a UI object, else
        /// a plain Transform. The name is not kept; nothing reads it.
        /// </summary>
        public GameObject(string name, params Type[] componentTypes)
        {
            AddComponent(componentTypes.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
            foreach (Type type in componentTypes.Where(type => GetComponent(type) == null))
            {
                AddComponent(type);
            }
        }

        public Transform transform => GetComponent<Transform>();

        /// <summary>
        /// The DisallowMultipleComponent attribute is ignored here, so a second copy is always
        /// added, unlike in Unity.
        /// </summary>
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Adds first the components that the type's RequireComponent names and the object lacks.
        /// </summary>
        private Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.RequiredType) == null)
                {
                    AddComponent(required.RequiredType);
                }
            }

            Component component = (Component)Activator.CreateInstance(type);
            // The new component gets no Awake, OnEnable or Reset call here, unlike in Unity.
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        private Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }

        public Quaternion localRotation { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// Only the reference is stored here: the parent learns of no child, and the local values
        /// are left as they are, whereas Unity's SetParent adjusts them to keep the world pose.
        /// </summary>
        public void SetParent(Transform parent) => this.parent = parent;
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// The 2D position is the x and y of the 3D one.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get => new Vector2(anchoredPosition3D.x, anchoredPosition3D.y);
            set => anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z);
        }

        public Vector3 anchoredPosition3D { get; set; }

        public Vector2 anchorMin { get; set; }

        public Vector2 anchorMax { get; set; }

        public Vector2 pivot { get; set; }

        public Vector2 sizeDelta { get; set; }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public static Vector2 one => new Vector2(1, 1);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 one => new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Keeps the Euler angles it was made from.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; set; }

        /// <summary>
        /// Unity turns the angles into a rotation, so its eulerAngles can come back in another,
        /// equivalent form.
        /// </summary>
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public class RectOffset
    {
        public int left { get; set; }

        public int right { get; set; }

        public int top { get; set; }

        public int bottom { get; set; }
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredType) => RequiredType = requiredType;

        public Type RequiredType { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }
}
