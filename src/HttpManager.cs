using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// HTTP requests on System.Net.Http.HttpClient. Requests run in the background and their
/// callbacks run on the main thread in Update: the response text, or null when the request failed.
/// </summary>
public class HttpManager : MonoBehaviour
{
	private static HttpManager instance;
	private static readonly HttpClient client = new HttpClient() { Timeout = TimeSpan.FromSeconds(30) };
	private readonly ConcurrentQueue<Action> finished = new ConcurrentQueue<Action>();

	public static HttpManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("HttpManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<HttpManager>();
			}
			return instance;
		}
	}

	/// <summary>GET url, or POST the form, or POST postData as text when there is no form.</summary>
	public void Send(string url, WWWForm form, string postData, HttpCallBack callBack)
	{
		Run(url, form, postData, async (response) => await response.Content.ReadAsStringAsync(), (data) => { if (callBack != null) callBack(data); });
	}

	/// <summary>GET url as bytes; null when the request failed.</summary>
	public void GetBytes(string url, Action<byte[]> callBack)
	{
		Run(url, null, null, async (response) => await response.Content.ReadAsByteArrayAsync(), (data) => callBack(data as byte[]));
	}

	private void Run(string url, WWWForm form, string postData, Func<HttpResponseMessage, Task<object>> read, Action<object> done)
	{
		Task.Run(async () =>
		{
			object data = null;
			try
			{
				HttpResponseMessage response;
				if (form != null)
				{
					ByteArrayContent content = new ByteArrayContent(form.data);
					string type;
					if (form.headers.TryGetValue("Content-Type", out type))
						content.Headers.TryAddWithoutValidation("Content-Type", type);
					response = await client.PostAsync(url, content);
				}
				else if (!string.IsNullOrEmpty(postData))
				{
					response = await client.PostAsync(url, new StringContent(postData));
				}
				else
				{
					response = await client.GetAsync(url);
				}
				if (response.IsSuccessStatusCode)
					data = await read(response);
			}
			catch (Exception e)
			{
				Debug.LogWarning("Http " + url + " failed: " + e.Message);
			}
			finished.Enqueue(() => done(data));
		});
	}

	void Update()
	{
		Action action;
		while (finished.TryDequeue(out action))
			action();
	}
}
