// Stand-in for the Unity engine: Resources, AssetBundle and TextAsset over plain files under Application.dataPath.
// A prefab is a text file "name.prefab": one line per object, its path from the root ("." for the root itself)
// followed by its component type names, e.g. ". UIPanel" then "Bg/Title UILabel", and "layer:Name" for a layer other than
// Default, "size:x,y,z" for the size of the BoxCollider named before it, "pos:x,y,z" and "rot:x,y,z" (Euler angles) for its
// local place; a path holding spaces is written in double quotes; blank lines and "#" lines are skipped. An ".asset" file
// is a serialized object of the type asked for: its fields in JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public byte[] bytes { get; }
		public string text => System.Text.Encoding.UTF8.GetString(bytes);
		public TextAsset(byte[] bytes) { this.bytes = bytes; }
		public TextAsset(string text) : this(System.Text.Encoding.UTF8.GetBytes(text)) { }
	}

	public static class Resources
	{
		static string Root => Path.Combine(Application.dataPath, "Resources");
		public static Object Load(string path) => Load(path, typeof(Object));
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? ""), name = Path.GetFileName(path);
			if (Directory.Exists(dir))
				foreach (string f in Directory.GetFiles(dir).OrderBy(f => f))
					if (string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
					{
						Object o = Assets.LoadFile(f, type);
						if (type.IsInstanceOfType(o)) return o;
					}
			return Assets.Placeholder(type);
		}
		public static void UnloadAsset(Object assetToUnload) => Assets.Forget(assetToUnload);
	}

	// A bundle is a folder (the path given, or the path without its extension); its assets are the files inside.
	public class AssetBundle : Object
	{
		string folder;
		public static AssetBundle LoadFromFile(string path)
		{
			string dir = Directory.Exists(path) ? path : Path.ChangeExtension(path, null);
			return Directory.Exists(dir) ? new AssetBundle { folder = dir, name = Path.GetFileName(dir) } : null;
		}
		IEnumerable<string> Files(string name)
		{
			foreach (string f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f))
			{
				if (name == null) { yield return f; continue; }
				string rel = Path.GetRelativePath(folder, f).Replace('\\', '/'), file = Path.GetFileName(f);
				foreach (string n in new[] { rel, Path.ChangeExtension(rel, null), file, Path.GetFileNameWithoutExtension(f) })
					if (string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) { yield return f; break; }
			}
		}
		public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
		public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));
		public Object LoadAsset(string name, Type type)
		{
			foreach (string f in Files(name)) { Object o = Assets.LoadFile(f, type); if (type.IsInstanceOfType(o)) return o; }
			return Assets.Placeholder(type);
		}
		public T[] LoadAllAssets<T>() where T : Object
		{
			var list = new List<T>();
			foreach (string f in Files(null)) if (Assets.LoadFile(f, typeof(T)) is T t) list.Add(t);
			return list.ToArray();
		}
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	static class Assets
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();
		static readonly string[] images = { ".png", ".jpg", ".jpeg", ".tga" }, sounds = { ".wav", ".mp3", ".ogg" };

		internal static Object LoadFile(string file, Type want)
		{
			bool sprite = want == typeof(Sprite);
			string key = file + (sprite ? "|sprite" : "");
			// An asset destroyed since (DestroyImmediate(asset, true)) is read afresh, as a bundle loaded again gives it.
			if (cache.TryGetValue(key, out Object cached) && cached != null) return cached;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			Object o;
			if (ext == ".prefab") o = LoadPrefab(file);
			else if (images.Contains(ext))
			{
				var tex = new Texture2D(2, 2);
				tex.LoadImage(File.ReadAllBytes(file));
				o = sprite ? Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)) : tex;
			}
			else if (ext == ".asset") o = (Object)System.Text.Json.JsonSerializer.Deserialize(File.ReadAllText(file), want, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
			else if (ext == ".mat") o = new Material((Shader)null);
			else if (sounds.Contains(ext)) o = new AudioClip();
			else o = new TextAsset(File.ReadAllBytes(file));
			o.name = Path.GetFileNameWithoutExtension(file);
			return cache[key] = o;
		}

		internal static void Forget(Object asset)
		{
			foreach (var key in cache.Where(p => p.Value == (object)asset).Select(p => p.Key).ToList()) cache.Remove(key);
		}

		// A blank object for art that is not there; prefabs and text stay missing (null).
		internal static Object Placeholder(Type type)
		{
			if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(2, 2) { name = "placeholder" };
			if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), new Vector2(0.5f, 0.5f));
			if (type == typeof(Material)) return new Material((Shader)null) { name = "placeholder" };
			if (type == typeof(AudioClip) || type == typeof(AnimationClip) || type == typeof(Shader)) return (Object)Activator.CreateInstance(type);
			return null;
		}

		// The template is inactive and outside the scene; Instantiate copies it.
		static GameObject LoadPrefab(string file)
		{
			var root = new GameObject(Path.GetFileNameWithoutExtension(file)) { template = true };
			PlayerLoop.roots.Remove(root);
			foreach (string raw in File.ReadAllLines(file))
			{
				int quote = raw.StartsWith('"') ? raw.IndexOf('"', 1) : -1;
				string[] parts = (quote > 0 ? "\"" + raw.Substring(quote + 1) : raw).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (quote > 0) parts[0] = raw.Substring(1, quote - 1);
				if (parts.Length == 0 || parts[0].StartsWith("#")) continue;
				Transform t = root.transform;
				if (parts[0] != ".")
					foreach (string n in parts[0].Split('/'))
					{
						Transform next = t.Find(n);
						if (next == null) { next = new GameObject(n).transform; next.SetParent(t, false); }
						t = next;
					}
				for (int i = 1; i < parts.Length; i++)
				{
					if (parts[i].StartsWith("layer:")) { t.gameObject.layer = LayerMask.NameToLayer(parts[i].Substring(6)); continue; }
					if (parts[i].StartsWith("size:")) { t.GetComponent<BoxCollider>().size = Vec(parts[i].Substring(5)); continue; }
					if (parts[i].StartsWith("pos:")) { t.localPosition = Vec(parts[i].Substring(4)); continue; }
					if (parts[i].StartsWith("rot:")) { t.localEulerAngles = Vec(parts[i].Substring(4)); continue; }
					Type type = ComponentType(parts[i]);
					if (type == null) Debug.LogWarning("Prefab " + file + ": no component type " + parts[i]);
					else if (type != typeof(Transform)) t.gameObject.AddComponent(type);
				}
			}
			return root;
		}

		static Vector3 Vec(string xyz)
		{
			float[] v = xyz.Split(',').Select(n => float.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}

		internal static Type ComponentType(string name)
		{
			if (componentTypes.TryGetValue(name, out Type found)) return found;
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
				found = types.FirstOrDefault(x => (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x));
				if (found != null) break;
			}
			return componentTypes[name] = found;
		}
	}
}
