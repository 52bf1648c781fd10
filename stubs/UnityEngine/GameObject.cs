// Stand-in for the engine's GameObject: a named scene object holding its components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Frames.scene.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Matches the exact name only; Unity's Find also reads a name containing '/' as a
        /// hierarchy path and skips inactive objects.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Frames.scene)
                if (g.name == name && !g.destroyed) return g;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return GetComponent(typeof(T)) as T;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public Component GetComponentInChildren(Type type)
        {
            Component c = GetComponent(type);
            for (int i = 0; c == null && i < transform.children.Count; i++)
                c = transform.children[i].gameObject.GetComponentInChildren(type);
            return c;
        }
    }
}
