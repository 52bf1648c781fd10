// Stand-in for the engine's UnityEngine.Object: names, destruction at the end of the frame, and
// Instantiate as a deep copy whose inner references point at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>
        /// The cast means only a GameObject can be copied; Unity's Instantiate also takes a lone
        /// component and copies its whole object.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, copies);
            copy.transform.position = source.transform.position;
            copy.name = source.name + "(Clone)";
            foreach (Object c in copies.Values)
            {
                if (c is Component && !(c is Transform))
                    Repoint(c, copies);
            }
            return copy;
        }

        /// <summary>
        /// The rotation is ignored here, while Unity sets the copy's rotation from it.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// Only a GameObject can be passed here; Unity's Destroy also takes a single component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Frames.destroy((GameObject)obj);
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject g in Frames.scene)
                foreach (Component c in g.components)
                    if (type.IsInstanceOfType(c)) found.Add(c);
            return found.ToArray();
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is Behaviour) ((Behaviour)k).started = false;
                copy.components.Add(k);
                copies[c] = k;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, copies);
                childCopy.transform.parent = copy.transform;
                childCopy.transform.local = child.local;
            }
            return copy;
        }

        static void Repoint(Object c, Dictionary<Object, Object> copies)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object && copies.ContainsKey((Object)v))
                        f.SetValue(c, copies[(Object)v]);
                    else if (v is Object[])
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++)
                            a.SetValue(Mapped(a.GetValue(i), copies), i);
                        f.SetValue(c, a);
                    }
                    else if (v is IList && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
                    {
                        IList list = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object item in (IList)v) list.Add(Mapped(item, copies));
                        f.SetValue(c, list);
                    }
                }
            }
        }

        static object Mapped(object item, Dictionary<Object, Object> copies)
        {
            return item is Object && copies.ContainsKey((Object)item) ? copies[(Object)item] : item;
        }
    }
}
