// Stand-in for the Unity engine, not Unity's code: objects, game objects and their components.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Objects live in the engine's scene list and die at frame end; a destroyed component stays in
    /// its object's list, so GetComponent can still return it, though it compares equal to null,
    /// whereas Unity removes it.
    /// </summary>
    public class Object
    {
        internal bool dead;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied: any other Object throws InvalidCastException,
            // unlike Unity, and the rotation is ignored.
            return ((GameObject)original).Clone(position);
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        internal virtual void Kill()
        {
            dead = true;
        }

        // Unity's rule: a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return (object)a == (object)b || IsNull(a) && IsNull(b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        static bool IsNull(Object o)
        {
            return (object)o == null || o.dead;
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name) : this(name, true)
        {
        }

        // A prefab is an asset outside the scene.
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
                Engine.scene.Add(this);
        }

        public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
        public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c));
        }

        public Component GetComponent(string type)
        {
            return components.Find(c => c.GetType().Name == type);
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.Find(go => go.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag nobody uses gives an empty array; Unity throws UnityException for a tag that
            // is not defined.
            return Engine.scene.FindAll(go => go.tag == tag).ToArray();
        }

        internal GameObject Clone(Vector3 position)
        {
            var clone = new GameObject(name + "(Clone)");
            clone.tag = tag;
            clone.transform.position = position;
            clone.transform.localScale = transform.localScale;
            foreach (var c in components)
                if (!(c is Transform))
                    clone.components.Add(c.CopyFor(clone));
            return clone;
        }

        internal override void Kill()
        {
            base.Kill();
            foreach (var c in components)
                c.Kill();
            Engine.scene.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }

        // Instantiate copies each component as it stands on the original.
        internal virtual Component CopyFor(GameObject owner)
        {
            // A shallow copy: fields of every kind are copied, and lists or arrays are shared with
            // the original, whereas Unity copies serialized fields only and duplicates their
            // lists.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }

        public void StartCoroutine_Auto(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }

        /// <summary>
        /// Does nothing here, where Unity cancels pending Invoke calls of that method.
        /// </summary>
        public void CancelInvoke(string methodName)
        {
        }

        internal override Component CopyFor(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyFor(owner);
            copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material current;
        bool own;

        public Material sharedMaterial { get { return current; } }

        // The first read gives this renderer its own copy of the material it shares.
        public Material material
        {
            get
            {
                if (!own && current != null)
                    current = new Material(current);
                own = true;
                return current;
            }
            set
            {
                current = value;
                own = true;
            }
        }

        internal override Component CopyFor(GameObject owner)
        {
            var copy = (Renderer)base.CopyFor(owner);
            copy.own = false;
            return copy;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            // Plays no sound, only prints.
            Console.WriteLine("AudioSource.PlayClipAtPoint(" + clip.name + ", " + position + ", " + volume + ")");
        }
    }

    // Orthographic, at the origin, half-height 5 world units, looking along +z.
    public class Camera : Behaviour
    {
        public static Camera main { get; internal set; }

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - Screen.width / 2f) * 10 / Screen.height, (position.y - Screen.height / 2f) * 10 / Screen.height, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(position), new Vector3(0, 0, 1));
        }
    }

    public class Material : Object
    {
        public Texture2D mainTexture;
        public Vector2 mainTextureOffset;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
        }
    }

    public class Texture2D : Object
    {
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
    }
}
