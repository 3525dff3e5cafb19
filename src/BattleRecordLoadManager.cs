/*
 * Fetches a battle record by id and hands the decoded BattleMsgDTO to the caller's callback. Load
 * first looks for a cached file under BattleRecord in persistent data and decodes it at once if
 * found. Otherwise it builds a report URL and starts a coroutine that downloads the record, caches
 * it and then decodes that same file. Decoding reads the file through a DeflateStream into
 * protobuf deserialization; any exception is logged and the callback then receives null.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using slg.protocol;
using ProtoBuf;
using Unity.IO.Compression;

/// <summary>
/// 加载战报
/// </summary>
public class BattleRecordLoadManager : MonoBehaviour
{
	public static BattleRecordLoadManager Instance;
	public string recordLocalPath;
	private string wwwUrl;
	public long loadBattleId { get; private set; }
	private Action<long, BattleMsgDTO> loadCallback;
	private Coroutine loadCoroutine;

	void Awake()
	{
		Instance = this;
	}

	public void Load(long battleId, long time, Action<long, BattleMsgDTO> loadCallback)
	{
		this.loadCallback = loadCallback;
		this.loadBattleId = battleId;
		// Cached records are named per battle, so battle 42 is stored as
		// BattleRecord/BattleRecord42.
		recordLocalPath = FileUtils.PersistentDataPath("BattleRecord/BattleRecord"+battleId);
        if (FileUtils.Exists(recordLocalPath))
        {
            // On a cache hit the callback runs before Load returns.
            LoadAsset(recordLocalPath);
		}
        else
        {
            CheckFolderCapacity(15);
            //01-外网：true;02-外部网服务器ip;03-测试服ip
			bool isWanWang = Global.isRelease||Global.IsOuterNet||ConnectServerManager.Instance.IP.StartsWith("gameserver.example")
				||ConnectServerManager.Instance.IP.StartsWith("54.") ||ConnectServerManager.Instance.IP.StartsWith("123.");
			// The PlayerPrefs "REPORT" setting names the report server; unset, the address picked here is used.
			string urlHead = PlayerPrefs.GetString("REPORT", isWanWang ? "http://avatar.example/report" : "http://192.168.0.224:8100/report");
            // For example, battle 42 at time 1700 gives "<head>?reportId=42&timestamp=1700".
            wwwUrl = string.Format("{0}?reportId={1}&timestamp={2}", urlHead, battleId, time);
            loadCoroutine = StartCoroutine(LoadAsset());
		}
	}

	IEnumerator LoadAsset()
	{
        // 先从战报服务器下载战报压缩文件
        WWW www = new WWW(wwwUrl);
        yield return www;
        byte[] battleRecordBytes = null;
		if(www.isDone&&String.IsNullOrEmpty(www.error))
		{
			battleRecordBytes = www.bytes;
            // Responses of 100 bytes or less are not saved, and the counter read by
            // CheckFolderCapacity is only raised here, when a file is saved.
            if (battleRecordBytes != null && battleRecordBytes.Length > 100)
            {
                // 保存到本地
                FileUtils.WriteFile(recordLocalPath, ref battleRecordBytes);
				int count = PlayerPrefs.GetInt ("BattleRecordCount");
				PlayerPrefs.SetInt ("BattleRecordCount", ++count);
            }
		}
        // This runs whether or not the download succeeded; if no file exists, opening it throws
        // and the callback gets null.
        LoadAsset(recordLocalPath);
    }

    private void LoadAsset(string path)
    {
        BattleMsgDTO msgDTO = null;
        GameUtils.Log("BattleRecordLoadPath==="+path);
        try
        {
            using (FileStream source = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                using (DeflateStream destination = new DeflateStream(source, CompressionMode.Decompress))
                {
                    msgDTO = Serializer.Deserialize<BattleMsgDTO>(destination);
                }
            }
        }
        catch (Exception e)
        {
            GameUtils.LogError(e.Message);
        }

        LoadComplete(msgDTO);
    }

    private void LoadComplete(BattleMsgDTO msgDTO)
    {
        if (loadCallback != null)
        {
            loadCallback(loadBattleId, msgDTO);
            // The callback is cleared after one use and loadBattleId is reset to 0, so a second
            // completion has nothing to call.
            loadCallback = null;
        }
        loadBattleId = 0;
    }

	private void CheckFolderCapacity(int threshold)
	{
		int count = PlayerPrefs.GetInt ("BattleRecordCount");
		// With threshold 15, the whole folder of cached records is deleted once the count reaches
		// 16, and counting restarts at 0.
		if (count > threshold)
		{
			PlayerPrefs.SetInt ("BattleRecordCount", 0);
			string recordFolderPath = FileUtils.PersistentDataPath("BattleRecord");
			FileUtils.DeleteDirectory (recordFolderPath);
		}
	}

    public void Close()
    {
        // Only the download coroutine is stopped; a pending callback is left in place.
        if (loadCoroutine != null)
        {
            StopCoroutine(loadCoroutine);
            loadCoroutine = null;
        }
    }
}
