// Stand-in for tolua (LuaInterface.LuaFileUtils): finds a Lua script by name, in the registered bundles
// (a TextAsset of that name) while beZip is set, then in the search paths (name.lua, dots as folders).
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace LuaInterface
{
	public class LuaFileUtils
	{
		public static LuaFileUtils Instance { get; } = new LuaFileUtils();

		public bool beZip = true;
		readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
		readonly List<string> searchPaths = new List<string>();

		public void AddSearchBundle(string name, AssetBundle bundle) { bundles[name] = bundle; }

		public void AddSearchPath(string path)
		{
			if (!searchPaths.Contains(path)) searchPaths.Add(path);
		}

		public byte[] ReadFile(string fileName)
		{
			string name = fileName.EndsWith(".lua") ? fileName.Substring(0, fileName.Length - 4) : fileName;
			if (beZip)
			{
				string last = name.Substring(name.LastIndexOfAny(new[] { '/', '.' }) + 1);
				foreach (AssetBundle bundle in bundles.Values)
				{
					TextAsset asset = bundle.LoadAsset<TextAsset>(name);
					if (asset == null) asset = bundle.LoadAsset<TextAsset>(last);
					if (asset != null) return Encoding.UTF8.GetBytes(asset.text);
				}
			}
			if (File.Exists(fileName)) return File.ReadAllBytes(fileName);
			foreach (string dir in searchPaths)
			{
				string path = Path.Combine(dir, name.Replace('.', '/') + ".lua");
				if (File.Exists(path)) return File.ReadAllBytes(path);
			}
			return null;
		}
	}
}
