/*
 * Decides which local version description to use, compares it with the remote Version.txt and
 * drives the download of changed resources. InitVersion must run first, since every check reads
 * versionDic and version. A Check method stores the caller's callback and fetches the remote file.
 * Its callback then either stops at an update announcement, starts one patch step or ends. A patch
 * step runs LoadResourceCallBack, StartUpdate and UpdateFinish; UpdateFinish saves the new version
 * and fetches Version.txt again until resVersion matches the remote one. UpdateCall hands control
 * back once and resets the shared state.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
public class CheckVersionManager
{
    public static readonly CheckVersionManager Instance = new CheckVersionManager();
    /// <summary>
    /// Version.txt
    /// </summary>
    private Dictionary<string, object> versionDic;
    /// <summary>
    /// Remote Version.txt contents, set by each check callback and cleared in UpdateCall;
    /// UpdateFinish saves the version only while this is set.
    /// </summary>
    private Dictionary<string, object> webVersionDic;
    /// <summary>
    /// Manifest entries flagged isRemove; UpdateFinish deletes their files after the downloads.
    /// </summary>
    private List<ResourceConfig> removeList = new List<ResourceConfig>();
    /// <summary>
    /// Changed entries waiting for download; they stay here when StartUpdate only shows a tip, so a
    /// later StartUpdate call can start them.
    /// </summary>
    public List<ResourceConfig> updateList = new List<ResourceConfig>();
    /// <summary>
    /// Entries handed to LoadManager, kept so UpdateFinish can check whether any is still marked
    /// Web.
    /// </summary>
    private List<ResourceConfig> loadingList = new List<ResourceConfig>();
    public LoadManager.LoadCallBack callBack;
    /// <summary>
    /// Set once a download starts and reset only in UpdateCall, so later patch steps in the same
    /// check pass StartUpdate(false) without showing the tip again.
    /// </summary>
    public bool isUpdate;
    /// <summary>
    /// Sum of the sizes in updateList, compared with GetSysMemorySize before downloading.
    /// </summary>
    public int totalSize;
    /// <summary>
    /// Patch version of the current step; SaveVersion writes it as resVersion, and UpdateFinish
    /// compares it with the remote value to decide whether another step is needed.
    /// </summary>
    private string resVersion = string.Empty;
    /// <summary>
    /// version
    /// </summary>
    public string version;
    /// <summary>
    /// Chooses between the two JSON texts by the first two parts of resVersion. For example,
    /// sVersion 2.1.0 against pVersion 1.9.4 gives 2 &gt; 1, so sDic wins and the persisted update
    /// files are deleted, while 1.2.0 against 1.2.5 keeps pVersion. An empty pVersion uses sVersion
    /// directly.
    /// </summary>
    public void InitVersion(string sVersion, string pVersion)
    {
        Dictionary<string, object> sDic = (Dictionary<string, object>)MiniJSON.Json.Deserialize(sVersion);
        if (!string.IsNullOrEmpty(pVersion))
        {
            Dictionary<string, object> dic = (Dictionary<string, object>)MiniJSON.Json.Deserialize(pVersion);
            string sResVersion = sDic["resVersion"].ToString();
            string pResVersion = dic["resVersion"].ToString();
            var sArray = sResVersion.Split('.');
            var pArray = pResVersion.Split('.');
            if (int.Parse(sArray[0]) > int.Parse(pArray[0]) || int.Parse(sArray[1]) > int.Parse(pArray[1]))
            {
                versionDic = sDic;
                RemoveUpdateFile();
            }
            else
            {
                versionDic = dic;
            }
        }
        else
        {
            versionDic = sDic;
        }
        version = versionDic["version"].ToString();
        const string c_andro = "and";
        // The web base path comes from the chosen dictionary (release or test key), plus c_andro
        // and a slash, so GetWebPath can append file names.
        if (Global.isRelease)
        {
            FileUtils.WebPath = versionDic["resWebPath"].ToString() + c_andro + "/";
        }
        else
        {
            FileUtils.WebPath = versionDic["resTestWebPath"].ToString() + c_andro + "/";
        }
    }
    /// <summary>
    /// An empty updateList goes straight to UpdateFinish. Otherwise downloading needs
    /// GetSysMemorySize above totalSize and either immediate or a download already started. Without
    /// them the tip view is shown and updateList keeps its entries.
    /// </summary>
    public void StartUpdate(bool immediate)
    {
        if (updateList.Count > 0)
        {
            if (ResourceManager.Instance.GetSysMemorySize() > (ulong)totalSize)
            {
                if (immediate || isUpdate)
                {
                    isUpdate = true;
                    LoadManager.Instance.Load(updateList, UpdateFinish, "update");
                    // Moving the entries to loadingList lets UpdateFinish inspect their path type
                    // after loading.
                    loadingList.AddRange(updateList);
                    updateList.Clear();
                }
                else
                {
                    UIManager.Instance.Show("SystemTipsView");
                    Message.Instance.Send(MsgCMD.UpdateLoadTips);
                }
            }
            else
            {
                UIManager.Instance.Show("SystemTipsView");
                Message.Instance.Send(MsgCMD.UpdateNotEnough);
            }
        }
        else
        {
            UpdateFinish();
        }
    }
    /// <summary>
    /// If there is a major or minor version gap, the chain stops at the announcement and the stored
    /// callback is not invoked.
    /// </summary>
    public void CheckForceUpdate(LoadManager.LoadCallBack callBack)
    {
        this.callBack = callBack;
        HttpManager.Instance.Send(FileUtils.GetWebPath("Version.txt"), null, string.Empty, CheckForceUpdateCallBack);
    }
    private void CheckForceUpdateCallBack(object data)
    {
        // A failed fetch (null data) counts as no forced update and ends the check through
        // UpdateCall.
        if (data != null)
        {
            var str = data.ToString();
            webVersionDic = (Dictionary<string, object>)MiniJSON.Json.Deserialize(str);
            var version = webVersionDic["version"].ToString();
            if (ForceUpdateVersion(version))
            {
                return;
            }
        }
        UpdateCall();
    }
    /// <summary>
    /// Compares the first two dot parts of the local version with serverVersion. For example, local
    /// 1.2.9 against server 1.3.0 gives 2 &lt; 3, so persisted files are deleted,
    /// UpdateAnnouncementView gets 1.3.1 and true is returned. Equal strings or an older server
    /// version give false.
    /// </summary>
    public bool ForceUpdateVersion(string serverVersion)
    {
        if (!string.IsNullOrEmpty(serverVersion) && this.version != serverVersion)
        {
            var sArray = this.version.Split('.');
            var pArray = serverVersion.Split('.');
            var sV1 = int.Parse(sArray[0]);
            var sV2 = int.Parse(sArray[1]);
            var pV1 = int.Parse(pArray[0]);
            var pV2 = int.Parse(pArray[1]);
            if (sV1 < pV1 || (sV1 == pV1 && sV2 < pV2))
            {
                RemoveUpdateFile();
                string ver = string.Format("{0}.{1}.{2}", pArray[0], pArray[1], 1);
                UIManager.Instance.Show("UpdateAnnouncementView", ver);
                return true;
            }
        }
		return false;
    }
    public void CheckVersionRoll(LoadManager.LoadCallBack callBack)
    {
        this.callBack = callBack;
        // Remote checks run only in release builds or when isCheckVersionUpdate is set; otherwise
        // the callback is invoked at once.
        if (Global.isRelease || Global.isCheckVersionUpdate)
        {
            HttpManager.Instance.Send(FileUtils.GetWebPath("Version.txt"), null, string.Empty, CheckVersionRollCallBack);
        }
        else
        {
            UpdateCall();
        }
    }
    private void CheckVersionRollCallBack(object data)
    {
        if (data != null)
        {
            var str = data.ToString();
            webVersionDic = (Dictionary<string, object>)MiniJSON.Json.Deserialize(str);
            int sVersionMarker, pVersionMarker;
            object sMarker, pMarker;
            // A missing or null marker passes null to TryParse, which leaves the value 0, so a
            // file without the key counts as marker 0.
            int.TryParse(versionDic.TryGetValue("versionRollbackMarker", out sMarker) && sMarker != null ? sMarker.ToString() : null, out sVersionMarker);
            int.TryParse(webVersionDic.TryGetValue("versionRollbackMarker", out pMarker) && pMarker != null ? pMarker.ToString() : null, out pVersionMarker);
            // A higher remote marker clears persisted files and resets the in-memory resVersion to
            // the app version's first two parts plus 1 (version 1.4.7 gives 1.4.1), so a later
            // resource check starts from that base.
            if (pVersionMarker > sVersionMarker)
            {
                RemoveUpdateFile();

                var array = version.Split('.');
                versionDic["resVersion"] = string.Format("{0}.{1}.{2}", array[0], array[1], "1");
            }
        }
        UpdateCall();
    }
    public void CheckVersionUpdate(LoadManager.LoadCallBack callBack)
    {
        this.callBack = callBack;
        if (Global.isRelease || Global.isCheckVersionUpdate)
        {
            HttpManager.Instance.Send(FileUtils.GetWebPath("Version.txt"), null, string.Empty, CheckVersionCallBack);
        }
        else
        {
            UpdateCall();
        }
    }
    /// <summary>
    /// Compares resVersion part by part. A major or minor gap shows the announcement and stops, and
    /// a patch gap starts one step. Equal versions only write the remote file when no persisted
    /// Version.txt exists, and a local version that is ahead falls through to UpdateCall.
    /// </summary>
    private void CheckVersionCallBack(object data)
    {
        if (data != null)
        {
            var str = data.ToString();
            webVersionDic = (Dictionary<string, object>)MiniJSON.Json.Deserialize(str);
            var sVersion = versionDic["resVersion"].ToString();
            var pVersion = webVersionDic["resVersion"].ToString();
            var sArray = sVersion.Split('.');
            var pArray = pVersion.Split('.');
            int s1 = int.Parse(sArray[0]);
            int s2 = int.Parse(sArray[1]);
            int s3 = int.Parse(sArray[2]);
            int v1 = int.Parse(pArray[0]);
            int v2 = int.Parse(pArray[1]);
            int v3 = int.Parse(pArray[2]);
            if (s1 < v1 || (s1 == v1 && s2 < v2))
            {
                RemoveUpdateFile();
                string ver = string.Format("{0}.{1}.{2}", pArray[0], pArray[1], 1);
                UIManager.Instance.Show("UpdateAnnouncementView", ver);
                return;
            }
            else if (s1 == v1 && s2 == v2 && s3 < v3)
            {
                int sVersion2 = s3;
                int pVersion2 = v3;
                // Inside this branch s3 < v3, so the step is always s3 + 1. For local 1.2.3 and
                // remote 1.2.5, this fetches 1.2.4/Resource.txt first, and UpdateFinish leads to
                // 1.2.5 next.
                sVersion2 = (sVersion2 < pVersion2) ? (sVersion2 + 1) : pVersion2;
                resVersion = string.Format("{0}.{1}.{2}", pArray[0], pArray[1], sVersion2);
                HttpManager.Instance.Send(FileUtils.GetWebPath(resVersion + "/Resource.txt"), null, string.Empty, LoadResourceCallBack);
                return;
            }
            else if (s1 == v1 && s2 == v2 && s3 == v3)
            {
                string path = FileUtils.PersistentDataPath("Version.txt", false);
                if (!FileUtils.Exists(path))
                {
                    string jsonText_1 = MiniJSON.Json.Serialize(webVersionDic);
                    FileUtils.WriteFile(path, jsonText_1);
                }
            }
        }
        UpdateCall();
    }
    /// <summary>
    /// Builds the download list from the step's manifest. Entries with unusable paths are skipped
    /// and isRemove entries are queued for deletion. Entries with a positive size that are missing
    /// locally or differ in size or hash get their old file deleted and are queued. Entries of size
    /// zero or less are added to ResourceManager as they are. A null response ends the check.
    /// </summary>
    private void LoadResourceCallBack(object data)
    {
        if (data != null)
        {
            ResourceConfig clientRes;
            var str = data.ToString();
            Dictionary<string, ResourceConfig> dic = new Dictionary<string, ResourceConfig>();
            ResourceManager.Instance.ParserResource(str, dic);
            // Reset per step, since totalSize describes only this step's updateList.
            totalSize = 0;
            foreach (ResourceConfig res in dic.Values)
            {
                if (!IsRelativeResPath(res.resPath))
                {
                    GameUtils.Log("skip resource with invalid path=" + res.resPath);
                    continue;
                }
                if (res.isRemove)
                {
                    removeList.Add(res);
                }
                else if (res.size > 0)
                {
                    if (!ResourceManager.Instance.ResourceDic.TryGetValue(res.id, out clientRes) || clientRes.size != res.size || clientRes.hash != res.hash)
                    {
                        string filePath = FileUtils.PersistentDataPath(res.resPath, false);
                        FileUtils.DeleteFile(filePath);
                        res.isSave = true;
                        res.pathType = LoadPathType.Web;
                        updateList.Add(res);
                        totalSize += res.size;
                    }
                }
                else
                {
                    ResourceManager.Instance.Add(res);
                }
            }
            dic.Clear();
            dic = null;
            // With false, the first step only shows the tip unless a download already ran in this
            // check.
            StartUpdate(false);
        }
        else
        {
            UpdateCall();
        }
    }

    /// <summary>
    /// Accepts only non-empty relative paths with valid characters and no .. segment under either
    /// separator. For example, GameRes/a.ab passes, while GameRes/../a.ab and rooted paths fail.
    /// </summary>
    private static bool IsRelativeResPath(string resPath)
    {
        if (string.IsNullOrEmpty(resPath) || resPath.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || Path.IsPathRooted(resPath))
        {
            return false;
        }
        foreach (string part in resPath.Split('/', '\\'))
        {
            if (part == "..")
            {
                return false;
            }
        }
        return true;
    }

    public void UpdateFinish()
    {
        // Deletions run after downloads, and Resource.txt is rewritten only when something was
        // removed. A file whose download failed is still on the web path: the version is then
        // not saved, so the next start fetches it again.
        updateList.Clear();
        bool failed = loadingList.Exists(res => res.pathType == LoadPathType.Web);
        loadingList.Clear();
        string filePath;
        int count = removeList.Count;
        for (int i = 0; i < count; i++)
        {
            filePath = FileUtils.PersistentDataPath(removeList[i].resPath, false);
            FileUtils.DeleteFile(filePath);
            ResourceManager.Instance.Remove(removeList[i].id);
            GameUtils.Log("remove resource file=" + filePath);
        }
        removeList.Clear();
        if (count > 0)
        {
            SaveResource();
        }
        // Without a remote dictionary, or after a failed download, the check simply ends through
        // UpdateCall.
        if (webVersionDic != null && !failed)
        {
            SaveVersion();
            // Equal means the last patch step is done; otherwise Version.txt is fetched again, and
            // CheckVersionCallBack, now reading the saved resVersion, plans the next step.
            if (resVersion == webVersionDic["resVersion"].ToString())
            {
                UpdateCall();
            }
            else
            {
                HttpManager.Instance.Send(FileUtils.GetWebPath("Version.txt"), null, string.Empty, CheckVersionCallBack);
            }
        }
        else
        {
            UpdateCall();
        }
    }
    /// <summary>
    /// Records one resource in ResourceManager, updating an existing entry in place and resetting
    /// errorNum, then rewrites Resource.txt. A negative size is stored as its absolute value, so
    /// -512 becomes 512.
    /// </summary>
    public void SetResource(ResourceConfig resource)
    {
        ResourceConfig config;
        if (ResourceManager.Instance.ResourceDic.TryGetValue(resource.id, out config))
        {
            config.path = resource.path;
            config.extension = resource.extension;
            config.resType = resource.resType;
            config.priority = resource.priority;
            config.size = resource.size > 0 ? resource.size : -resource.size;
            config.hash = resource.hash;
            config.data = resource.data;
            config.errorNum = 0;
        }
        else
        {
            resource.errorNum = 0;
            resource.size = resource.size > 0 ? resource.size : -resource.size;
            ResourceManager.Instance.Add(resource);
        }
        SaveResource();
    }
    /// <summary>
    /// Copies path, extension, size and hash of each pack entry, creating entries for new ids, and
    /// rewrites Resource.txt once at the end.
    /// </summary>
    public void SetResource(AssetPack pack)
    {
        ResourceConfig config;
        foreach (AssetPackData res in pack.datas)
        {
            if (!ResourceManager.Instance.ResourceDic.TryGetValue(res.id, out config))
            {
                config = new ResourceConfig();
                config.id = res.id;
                ResourceManager.Instance.Add(config);
            }
            config.path = res.path;
            config.extension = res.extension;
            config.size = res.size;
            config.hash = res.hash;
        }
        SaveResource();
    }
    /// <summary>
    /// Rewrites the whole Resource.txt from ResourceManager's current contents, one DataToString
    /// line per entry.
    /// </summary>
    private void SaveResource()
    {
        StringBuilder sb = new StringBuilder();
        foreach (ResourceConfig res in ResourceManager.Instance.ResourceDic.Values)
        {
            sb.AppendLine(res.DataToString());
        }
        string path = FileUtils.PersistentDataPath("Resource.txt", false);
        FileUtils.WriteFile(path, sb.ToString());
    }

    /// <summary>
    /// Copies the remote version and rollback marker (default 0) into versionDic together with this
    /// step's resVersion, then persists it. The local string here holds the serialized JSON, not
    /// the version field.
    /// </summary>
    private void SaveVersion()
    {
        object marker;
        versionDic["versionRollbackMarker"] = webVersionDic.TryGetValue("versionRollbackMarker", out marker) ? marker : "0";
        versionDic["version"] = webVersionDic["version"];
        versionDic["resVersion"] = resVersion;
        string version = MiniJSON.Json.Serialize(versionDic);
        string path = FileUtils.PersistentDataPath("Version.txt", false);
        FileUtils.WriteFile(path, version);
    }
    /// <summary>
    /// Deletes all persisted update data: the version and manifest files, ResGroup.txt and the
    /// GameRes and Image folders.
    /// </summary>
    public void RemoveUpdateFile()
    {
        FileUtils.DeleteFile(FileUtils.PersistentDataPath("Version.txt", false));
        FileUtils.DeleteFile(FileUtils.PersistentDataPath("Resource.txt", false));
        FileUtils.DeleteFile(FileUtils.PersistentDataPath("ResGroup.txt", false));
        FileUtils.DeleteDirectory(FileUtils.PersistentDataPath("GameRes", false));
        FileUtils.DeleteDirectory(FileUtils.PersistentDataPath("Image", false));
        GameUtils.Log("remove all persistentData.");
    }
    /// <summary>
    /// The callback is cleared before it runs, so it fires once and may start a new check that
    /// stores its own callback. With no callback, the state is left unchanged.
    /// </summary>
    private void UpdateCall()
    {
        if (callBack != null)
        {
            isUpdate = false;
            webVersionDic = null;
            LoadManager.LoadCallBack call = callBack;
            callBack = null;
            call();
        }
    }
}
