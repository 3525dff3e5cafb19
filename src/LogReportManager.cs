/*
 * Captures each distinct exception Unity logs, stores it as a JSON record in a persistent file,
 * and uploads that file to a server when asked. HandleLog, registered in Awake, trims the stack
 * trace, adds player, version and device fields, and writes the record under size limits.
 * UploadExceptionLog sends the file as a form upload only once an upload URL from the player
 * parameters and a token from SetToken are both set. UpLoadComplete deletes the file when the
 * server reports success, so records are resent until accepted.
 */
using System.Collections.Generic;
using System.Text;
using MiniJSON;
using UnityEngine;

public class LogReportManager : MonoBehaviour
{
    public static LogReportManager Instance;

    /// <summary>
    /// Realtime of the last upload attempt, used to allow at most one attempt per five seconds.
    /// </summary>
    private float lastSendTime = 0f;

    private StringBuilder logBuilder = new StringBuilder();

    private Dictionary<string, string> logJsonDict = new Dictionary<string, string>();

    private string exceptionPath = string.Empty;

    private string errorPath = string.Empty;

    private string uploadUrl = string.Empty;

    /// <summary>
    /// MD5s of stack traces already recorded; entries are only added, so a trace is recorded once
    /// per session.
    /// </summary>
    private List<string> exceptionHashList = new List<string>();

    private string token = string.Empty;

    void Awake()
    {
        Instance = this;
        UnityEngine.Application.logMessageReceived += HandleLog;
        exceptionPath = FileUtils.PersistentDataPath("ExceptionLogReport.txt", false);
        errorPath = FileUtils.PersistentDataPath("ErrorLogReport.txt", false);
    }

    void HandleLog(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Exception)
        {
            byte[] bytes = System.Text.Encoding.Default.GetBytes(stackTrace);
            string md5 = HashUtils.MD5(bytes);
            if (exceptionHashList.Contains(md5))
            {
                return;
            }
            exceptionHashList.Add(md5);

            logJsonDict.Clear();
            logBuilder.Remove(0, logBuilder.Length);

            // Keeps the first 20 non-empty lines, each ending in a newline; a 35-line trace is cut
            // to 20.
            string[] stackArray = stackTrace.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0, len = Mathf.Min(stackArray.Length, 20); i < len; i++)
            {
                logBuilder.Append(stackArray[i]);
                logBuilder.Append('\n');
            }
            stackTrace = logBuilder.ToString();

            logJsonDict.Add("playerId", DatabaseManager.PlayerDatabase.Player.pid.ToString());
            logJsonDict.Add("gameVersion", CheckVersionManager.Instance.version);
            logJsonDict.Add("condition", condition);
            logJsonDict.Add("stackTrace", stackTrace);
            logJsonDict.Add("deviceModel", SystemInfo.deviceModel);
            logJsonDict.Add("md5", md5);
            logJsonDict.Add("logTime", System.DateTime.Now.ToString());
            string jsonData = Json.Serialize(logJsonDict) + "<br>\r\n";
            // Over 1048576 bytes the file is deleted and this record starts it again; between
            // 102400 and that size the record is dropped, though its hash stays in the list, so it
            // will not be retried.
            if (FileUtils.GetFileSize(exceptionPath) > 1048576)
            {
                FileUtils.DeleteFile(exceptionPath);
            }
            else if (FileUtils.GetFileSize(exceptionPath) > 102400)
            {
                return;
            }
            FileUtils.WriteStringFile(exceptionPath, jsonData);
        }
    }

    public void SetToken(string token)
    {
        this.token = token;
    }

    public void UploadExceptionLog()
    {
        if (FileUtils.GetFileSize(exceptionPath) > 1048576)
        {
            FileUtils.DeleteFile(exceptionPath);
            return;
        }
        if ((lastSendTime + 5f) > Time.realtimeSinceStartup)
        {
            return;
        }
        // The time is stored before the URL and token checks, so a call that stops at them still
        // starts the five-second wait.
        lastSendTime = Time.realtimeSinceStartup;

        if (Global.isFinish && string.IsNullOrEmpty(uploadUrl))
        {
            uploadUrl = DatabaseManager.PlayerDatabase.GetParameter("ExceptionUploadUrl");
        }
        // A value equal to the parameter's own name counts as unset.
        if (string.IsNullOrEmpty(uploadUrl) || uploadUrl.Equals("ExceptionUploadUrl"))
        {
            return;
        }
        if (string.IsNullOrEmpty(token))
        {
            return;
        }

        string url = string.Format("{0}?token={1}&env={2}", uploadUrl, token, Global.isRelease ? "Release" : "Debug");
        byte[] data = FileUtils.ReadFileBytes(exceptionPath);
        if (data != null)
        {
            WWWForm form = new WWWForm();
            form.AddBinaryData("file", data, "ExceptionLogReport.txt", "text/plain");
            HttpManager.Instance.Send(url, form, string.Empty, UpLoadComplete);
        }
    }

    private void UpLoadComplete(object data)
    {
        if (data != null)
        {
            Dictionary<string, object> jsonDic = Json.Deserialize(data.ToString()) as Dictionary<string, object>;
            if (jsonDic != null && jsonDic.Count > 0)
            {
                // The response must be a JSON object whose result is a boolean; a false result, an
                // empty object or a null response keeps the file and logs the URL.
                bool result = (bool)jsonDic["result"];
                if (result)
                {
                    FileUtils.DeleteFile(exceptionPath);
                    return;
                }
            }
        }
        GameUtils.LogError("日志提交失败，提交地址 ======" + uploadUrl);
    }
}
