// A plain stand-in for the Unity engine: game objects, their components and the plain value types.
// No hierarchy, no drawing, no sound and no animation clips.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// A new object of the loaded scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Adds a component; a RectTransform takes the place of the object's Transform.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform replacement)
            {
                transform = replacement;
            }
            else
            {
                components.Add(component);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return transform as T ?? components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Send(script, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(thing => thing.activeSelf && thing.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(thing => thing.activeSelf && thing.tag == tag);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the script's IEnumerator method of that name at once, up to its first yield.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, Engine.scriptMethods);
            var routine = new Coroutine { owner = this, name = methodName, steps = (IEnumerator)method.Invoke(this, null) };
            Engine.coroutines.Add(routine);
            routine.Resume();
        }

        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.RemoveAll(routine => routine.owner == this && routine.name == methodName);
        }
    }

    /// <summary>
    /// Position, scale and the object's own axes, which Rotate turns and Translate moves along.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 right = new Vector3(1, 0, 0);
        Vector3 up = new Vector3(0, 1, 0);
        Vector3 forward = new Vector3(0, 0, 1);

        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }

        public void Translate(Vector3 translation)
        {
            position = position + right * translation.x + up * translation.y + forward * translation.z;
        }

        /// <summary>
        /// Turns by Euler degrees about the object's own axes: y, then x, then z.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            Turn(ref forward, ref right, eulers.y);
            Turn(ref up, ref forward, eulers.x);
            Turn(ref right, ref up, eulers.z);
        }

        static void Turn(ref Vector3 from, ref Vector3 toward, float degrees)
        {
            float cos = (float)Math.Cos(degrees * Math.PI / 180);
            float sin = (float)Math.Sin(degrees * Math.PI / 180);
            var turned = from * cos + toward * sin;
            toward = toward * cos - from * sin;
            from = turned;
        }
    }

    public class RectTransform : Transform
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    /// <summary>
    /// Keeps the state it was told to play; there are no clips to run.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1;
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioSource : Behaviour
    {
    }

    public class AudioClip
    {
    }

    /// <summary>
    /// A unit box around its object's position.
    /// </summary>
    public class Collider : Component
    {
    }

    /// <summary>
    /// A blank placeholder, known by its name.
    /// </summary>
    public class Sprite
    {
        public string name;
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }
}
