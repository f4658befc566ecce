// Stand-in for the Unity engine: positions only, no rotation or scale, no loop (the host calls
// the messages).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator -(Vector3 a)
        {
            return new Vector3(-a.x, -a.y, -a.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public static class Mathf
    {
        public static readonly float Epsilon = float.Epsilon;

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (Math.Abs(target - current) <= maxDelta)
            {
                return target;
            }
            return current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is a settable field, so the host can fix the frame time; in Unity, Time.deltaTime
        /// is read-only and set by the engine.
        /// </summary>
        public static float deltaTime;
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        /// <summary>
        /// Assigning parent here keeps localPosition, so the world position moves with the new
        /// parent, whereas Unity keeps the world position.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 forward
        {
            // Always +z here, unlike Unity, where forward follows the rotation.
            get { return new Vector3(0f, 0f, 1f); }
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            // Only subtracts the position; Unity also undoes the transform's rotation and scale.
            return position - this.position;
        }
    }

    public class GameObject
    {
        public readonly Transform transform;
        private readonly List<Component> m_notAwake = new List<Component>();

        public GameObject()
        {
            transform = new Transform();
            transform.gameObject = this;
            activeSelf = true;
        }

        public bool activeSelf { get; private set; }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                Component[] components = m_notAwake.ToArray();
                m_notAwake.Clear();
                foreach (Component component in components)
                {
                    Awake(component);
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (activeSelf)
            {
                Awake(component);
            }
            else
            {
                m_notAwake.Add(component);
            }
            return component;
        }

        private static void Awake(Component component)
        {
            MethodInfo awake = component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (awake != null)
            {
                awake.Invoke(component, null);
            }
        }
    }
}
