using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads resources of the resource list (ResourceManager) by id, by list or by group, one per
/// frame in Update, and downloads missing packs from the web path. Each loaded id is announced
/// with message 1001 (id); the callback runs when the whole request is done. Groups come from the
/// "ResGroup" text resource: a JSON object of group name to id list.
/// </summary>
public class LoadManager : MonoBehaviour
{
	public delegate void LoadCallBack();

	private class LoadTask
	{
		public List<ResourceConfig> list;
		public LoadCallBack callBack;
		public string name;
		public bool isDownload;
		public int done;
		public bool waiting;
	}

	private const int MaxTries = 3;
	private static LoadManager instance;
	private List<LoadTask> tasks = new List<LoadTask>();
	private Dictionary<string, List<object>> groups;
	private Dictionary<string, float> downloadProgress = new Dictionary<string, float>();
	private bool isPause;

	public static LoadManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("LoadManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<LoadManager>();
			}
			return instance;
		}
	}

	/// <summary>True while a download of missing packs runs.</summary>
	public bool Downloading
	{
		get
		{
			for (int i = 0; i < tasks.Count; i++)
			{
				if (tasks[i].isDownload) return true;
			}
			return false;
		}
	}

	public List<object> GetResGroup(string groupName)
	{
		if (groups == null)
		{
			object text = ResourceManager.Instance.GetResource("ResGroup");
			if (text == null) return null;
			groups = new Dictionary<string, List<object>>();
			Dictionary<string, object> dic = MiniJSON.Json.Deserialize(text.ToString()) as Dictionary<string, object>;
			if (dic != null)
			{
				foreach (KeyValuePair<string, object> pair in dic)
					groups[pair.Key] = pair.Value as List<object>;
			}
		}
		List<object> list;
		groups.TryGetValue(groupName, out list);
		return list;
	}

	public bool Load(string id, LoadCallBack callBack = null, string name = "")
	{
		return Load(new List<string>() { id }, callBack, name);
	}

	public bool LoadGroup(string groupName, LoadCallBack callBack, string name)
	{
		List<string> ids = new List<string>();
		List<object> group = GetResGroup(groupName);
		if (group != null)
		{
			for (int i = 0; i < group.Count; i++)
				ids.Add(group[i].ToString());
		}
		return Load(ids, callBack, name);
	}

	/// <summary>
	/// Queues the ids not loaded yet, dependencies of the manifest first. Returns false, after
	/// calling callBack at once, when everything is already loaded.
	/// </summary>
	public bool Load(List<string> ids, LoadCallBack callBack, string name)
	{
		List<ResourceConfig> list = new List<ResourceConfig>();
		for (int i = 0; i < ids.Count; i++)
		{
			string[] manifest = ResourceManager.Instance.GetManifest(ids[i]);
			if (manifest != null)
			{
				for (int j = manifest.Length - 1; j > 0; j--)
					AddToLoad(list, manifest[j]);
			}
			AddToLoad(list, ids[i]);
		}
		return Queue(list, callBack, name, false);
	}

	/// <summary>Loads the given configs, such as the files of an update that are fetched from the web.</summary>
	public bool Load(List<ResourceConfig> resources, LoadCallBack callBack, string name)
	{
		return Queue(new List<ResourceConfig>(resources), callBack, name, false);
	}

	/// <summary>Downloads the packs of a group that are not on the device yet, in the background.</summary>
	public void Download(string groupName, LoadCallBack callBack)
	{
		Queue(GetMissing(groupName), callBack, string.Empty, true);
	}

	/// <summary>As Download, but shown in the loading progress; false when nothing is missing.</summary>
	public bool DownloadUpdate(string groupName, LoadCallBack callBack)
	{
		return Queue(GetMissing(groupName), callBack, groupName, true);
	}

	/// <summary>Progress of the current named request, 0 to 100.</summary>
	public float GetProgress()
	{
		for (int i = 0; i < tasks.Count; i++)
		{
			LoadTask task = tasks[i];
			if (!string.IsNullOrEmpty(task.name))
				return task.list.Count == 0 ? 100f : task.done * 100f / task.list.Count;
		}
		return 100f;
	}

	/// <summary>Download progress of one file, 0 to 1.</summary>
	public float GetProgress(string id)
	{
		float progress;
		return downloadProgress.TryGetValue(id, out progress) ? progress : 0f;
	}

	public void PauseLoad()
	{
		isPause = true;
	}

	public void ResumeLoad()
	{
		isPause = false;
	}

	private void AddToLoad(List<ResourceConfig> list, string id)
	{
		ResourceConfig res;
		if (!ResourceManager.Instance.ResourceDic.TryGetValue(id, out res))
		{
			GameUtils.LogError("LoadManager: no resource " + id);
			return;
		}
		if (res.data == null && !list.Contains(res) && !IsQueued(res))
			list.Add(res);
	}

	private bool IsQueued(ResourceConfig res)
	{
		for (int i = 0; i < tasks.Count; i++)
		{
			if (!tasks[i].isDownload && tasks[i].list.IndexOf(res, tasks[i].done) >= 0) return true;
		}
		return false;
	}

	private List<ResourceConfig> GetMissing(string groupName)
	{
		List<ResourceConfig> list = new List<ResourceConfig>();
		List<object> group = GetResGroup(groupName);
		if (group == null) return list;
		for (int i = 0; i < group.Count; i++)
		{
			ResourceConfig res;
			if (ResourceManager.Instance.ResourceDic.TryGetValue(group[i].ToString(), out res) && res.size <= 0)
			{
				res.pathType = LoadPathType.Web;
				res.isSave = true;
				list.Add(res);
			}
		}
		return list;
	}

	private bool Queue(List<ResourceConfig> list, LoadCallBack callBack, string name, bool isDownload)
	{
		if (list.Count == 0)
		{
			if (callBack != null) callBack();
			return false;
		}
		LoadTask task = new LoadTask();
		task.list = list;
		task.callBack = callBack;
		task.name = name;
		task.isDownload = isDownload;
		tasks.Add(task);
		return true;
	}

	void Update()
	{
		for (int i = 0; i < tasks.Count; i++)
		{
			LoadTask task = tasks[i];
			if (task.waiting || (isPause && !task.isDownload)) continue;
			if (task.done < task.list.Count)
				Step(task);
			if (task.done >= task.list.Count && !task.waiting)
			{
				tasks.RemoveAt(i);
				if (task.callBack != null) task.callBack();
				return;
			}
			// Loads run one at a time, in request order; downloads run beside them.
			if (!task.isDownload) return;
		}
	}

	private void Step(LoadTask task)
	{
		ResourceConfig res = task.list[task.done];
		if (res.pathType == LoadPathType.Web)
		{
			task.waiting = true;
			downloadProgress[res.id] = 0f;
			HttpManager.Instance.GetBytes(FileUtils.GetWebPath(res.resPath), (bytes) =>
			{
				task.waiting = false;
				if (bytes != null)
				{
					if (res.isSave) FileUtils.WriteFile(FileUtils.PersistentDataPath(res.resPath), ref bytes);
					res.pathType = LoadPathType.PersistentDataPath;
					res.size = bytes.Length;
					downloadProgress[res.id] = 1f;
					CheckVersionManager.Instance.SetResource(res);
					// The entry the resource list keeps, which SetResource updated, takes the data.
					if (!task.isDownload) LoadData(ResourceManager.Instance.ResourceDic[res.id]);
				}
				else
				{
					GameUtils.LogError("LoadManager: download failed " + res.resPath);
					// Step fetches it again next frame, up to MaxTries in all; a file still missing stays on the web path.
					if (++res.errorNum < MaxTries) return;
				}
				task.done++;
			});
			return;
		}
		LoadData(res);
		task.done++;
	}

	/// <summary>Reads one file: a downloaded copy in the persistent folder wins over the shipped one.</summary>
	private void LoadData(ResourceConfig res)
	{
		string path = FileUtils.PersistentDataPath(res.resPath);
		if (!File.Exists(path) && !Directory.Exists(Path.ChangeExtension(path, null)))
			path = FileUtils.StreamingAssetsPath(res.resPath);
		if (!File.Exists(path) && !Directory.Exists(Path.ChangeExtension(path, null)))
		{
			++res.errorNum;
			GameUtils.LogError("LoadManager: missing file " + res.resPath);
			return;
		}
		if (res.extension == ".ab")
		{
			AssetBundle ab = AssetBundle.LoadFromFile(path);
			if (ab == null) return;
			if (res.resType == ResourceType.AssetBundle)
			{
				res.data = ab;
			}
			else if (res.resType == ResourceType.SpriteAtlas)
			{
				SpriteAtlas[] atlases = ab.LoadAllAssets<SpriteAtlas>();
				ResourceManager.Instance.AddSprite(res, atlases.Length > 0 ? atlases[0] : new SpriteAtlas());
				ab.Unload(false);
			}
			else
			{
				Dictionary<string, Object> objs = new Dictionary<string, Object>();
				foreach (Object obj in ab.LoadAllAssets<Object>())
					objs[obj.name] = obj;
				res.data = objs;
				ab.Unload(false);
			}
		}
		else if (res.extension == ".bytes")
		{
			res.data = File.ReadAllBytes(path);
		}
		else
		{
			res.data = File.ReadAllText(path);
		}
		Message.Instance.Send(MsgCMD.LoadComplete, res.id);
	}
}
