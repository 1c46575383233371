// Stand-in for the Unity engine (UnityEngine): Resources.Load. A file under <app>/Resources/ comes back as a TextAsset;
// otherwise a blank placeholder prefab (an asset, not in the scene) holding the MonoBehaviour the path's last part names,
// its serialized object fields wired to blank child objects as a loaded prefab's would be.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public sealed class Resources {
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static readonly string[] exts = { ".json", ".txt", ".bytes", "" };

		public static Object Load(string path) {
			if (cache.TryGetValue(path, out Object o)) return o;
			foreach (string ext in exts) {
				string f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists(f)) return cache[path] = new TextAsset(File.ReadAllBytes(f)) { name = Path.GetFileNameWithoutExtension(f) };
			}
			string name = path.Substring(path.LastIndexOf('/') + 1);
			Type t = Find(name);
			if (t == null) return null;
			GameObject g = new GameObject(name, false);
			Fill(g.AddComponent(t), g, 0);
			return cache[path] = g;
		}

		// Drops the cache; the next Load makes a fresh asset.
		public static AsyncOperation UnloadUnusedAssets() {
			cache.Clear();
			return new AsyncOperation { isDone = true };
		}

		internal static void Reset() {
			cache.Clear();
		}

		static Type Find(string name) {
			if (types.TryGetValue(name, out Type found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type[] ts;
				try {
					ts = a.GetTypes();
				} catch (ReflectionTypeLoadException e) {
					ts = e.Types;
				}
				foreach (Type t in ts)
					if (t != null && t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters) return types[name] = t;
			}
			return types[name] = null;
		}

		// Arrays and lists get one element when it can be made, else stay or become empty; strings become "".
		static void Fill(object target, GameObject host, int depth) {
			foreach (FieldInfo f in Engine.Serialized(target.GetType())) {
				Type t = f.FieldType, e = Engine.Element(t);
				object v = f.GetValue(target);
				if (e == null) {
					f.SetValue(target, Make(t, v, host, f.Name, depth));
					continue;
				}
				object x = e == typeof(string) ? null : Make(e, null, host, f.Name, depth);
				if (x == null && v != null) continue;
				IList l = t.IsArray ? Array.CreateInstance(e, x == null ? 0 : 1) : (IList)Activator.CreateInstance(t);
				if (x != null && t.IsArray) l[0] = x;
				else if (x != null) l.Add(x);
				f.SetValue(target, l);
			}
		}

		// A GameObject or component field gets a blank child; a MonoBehaviour's own fields are filled down to depth 3.
		static object Make(Type t, object v, GameObject host, string name, int depth) {
			if (t == typeof(string)) return v ?? "";
			if (Engine.IsData(t)) {
				if (depth > 3) return v;
				v = v ?? Activator.CreateInstance(t, true);
				Fill(v, host, depth + 1);
				return v;
			}
			if (t != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract)) return v;
			GameObject g = new GameObject(name, false);
			g.transform.SetParent(host.transform);
			if (t == typeof(GameObject)) return g;
			if (t == typeof(Transform)) return g.transform;
			Component c = g.AddComponent(t);
			if (depth < 3) Fill(c, g, depth + 1);
			return c;
		}
	}
}
