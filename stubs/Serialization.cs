// Stand-in for the Unity engine's serialization as Instantiate and AddComponent use it: the
// serialized fields are the public ones and those marked [SerializeField], of types the engine
// can store (values, strings, objects, lists and arrays of them, [Serializable] classes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Serialization
    {
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] found;
            if (fields.TryGetValue(type, out found)) return found;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false)
                        && !f.IsInitOnly && Storable(f.FieldType)));
            return fields[type] = list.ToArray();
        }

        static bool Storable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Storable(t.GetElementType());
            // A list or array of lists or arrays counts as storable here through the recursion;
            // Unity serializes no such nested collections.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Storable(t.GetGenericArguments()[0]);
            // A struct needs [Serializable] to be stored, so a Quaternion field is not copied,
            // though Unity serializes Quaternion. UnityEvent fields are never copied either, so a
            // copy gets none of their listeners; Unity copies the listeners set in the Inspector.
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t)
                && !typeof(UnityEventBase).IsAssignableFrom(t);
        }

        /// <summary>A new component's empty lists, arrays and [Serializable] classes exist, as the engine makes them.</summary>
        internal static void InitEmpty(object target)
        {
            foreach (var f in Fields(target.GetType()))
            {
                Type t = f.FieldType;
                if (f.GetValue(target) != null || t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) continue;
                f.SetValue(target, t.IsArray ? Array.CreateInstance(t.GetElementType(), 0) : Activator.CreateInstance(t));
            }
        }

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            var obj = value as Object;
            if (obj != null)
            {
                Object copy;
                return map.TryGetValue(obj, out copy) ? copy : obj;
            }
            Type t = value.GetType();
            if (t.IsValueType || value is string) return value;
            var array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), map), i);
                return copy;
            }
            var list = value as IList;
            if (list != null)
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (var item in list) copy.Add(Copy(item, map));
                return copy;
            }
            object clone = Activator.CreateInstance(t);
            CopyFields(value, clone, map);
            return clone;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (var f in Fields(from.GetType())) f.SetValue(to, Copy(f.GetValue(from), map));
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Skip(1)) map[c] = go.Create(c.GetType());
            foreach (var child in source.transform.children)
            {
                var copy = CloneTree(child.go, map).transform;
                copy.parentTransform = go.transform;
                go.transform.children.Add(copy);
            }
            return go;
        }

        internal static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject root = CloneTree(source, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            root.transform.SetParent(parent, false);
            Scene.Adopt(root);
            return root;
        }
    }
}
