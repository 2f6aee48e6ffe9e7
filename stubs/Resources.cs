// Stand-in for the Unity engine's Resources folder. Text assets are the files copied from
// src/Resources next to the build. Art, sound and prefabs are not in this repository: a sprite or
// clip is a blank placeholder named after its path, and a prefab is a placeholder made once per
// path and kept as an asset (see Placeholder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).Name + ":" + path;
            Object asset;
            if (!assets.TryGetValue(key, out asset))
            {
                asset = Make(typeof(T), path);
                if (asset != null) assets[key] = asset;
            }
            return asset as T;
        }

        static Object Make(Type type, string path)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(TextAsset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = name } : null;
            }
            if (type == typeof(Sprite)) return new Sprite { name = name };
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            if (type == typeof(GameObject)) return Placeholder(name);
            return null;
        }

        /// <summary>
        /// An object named after the path's last part, holding the script of that name if there is
        /// one; each empty field of the script that takes a GameObject or a component gets a child
        /// named after the field, holding that component, filled the same way a few levels deep.
        /// Every placeholder object carries an Image. Lists stay empty.
        /// </summary>
        static GameObject Placeholder(string name)
        {
            GameObject go = Blank(name);
            Type script = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
                .FirstOrDefault(t => t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract);
            if (script != null) Fill(go.AddComponent(script), 1);
            return go;
        }

        static IEnumerable<Type> Types(System.Reflection.Assembly assembly)
        {
            try { return assembly.GetTypes(); }
            catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        static GameObject Blank(string name)
        {
            var go = new GameObject(name, false);
            go.AddComponent<Image>();
            return go;
        }

        static void Fill(Component component, int depth)
        {
            if (depth > 3) return;
            foreach (var f in Serialization.Fields(component.GetType()))
            {
                Type t = f.FieldType;
                bool isObject = t == typeof(GameObject), isComponent = typeof(Component).IsAssignableFrom(t) && !t.IsAbstract;
                if ((!isObject && !isComponent) || (Object)f.GetValue(component) != null) continue;
                GameObject child = Blank(f.Name);
                child.transform.SetParent(component.transform, false);
                if (isObject)
                {
                    f.SetValue(component, child);
                    continue;
                }
                f.SetValue(component, child.GetComponent(t) ?? child.AddComponent(t));
                foreach (var c in child.components.Skip(1).ToList()) Fill(c, depth + 1);
            }
        }
    }
}
