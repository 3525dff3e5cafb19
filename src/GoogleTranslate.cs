/*
 * Sends a translation request as one GET query and reports the outcome through a callback as an
 * error code, a message and the translated text. Only a reply whose code is "1" counts as success.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using UnityEngine.Networking;

public class GoogleTranslate
{
	public delegate void TranslateCallBack(string error, string errormsg, string result);

	private static GoogleTranslate Instance;

	private string source;

	private string traget;

	private string apikey = "YOUR_TRANSLATE_API_KEY";

	private string requestUrl = "https://translate-service.example/translate?";

	public static GoogleTranslate GetInstance()
	{
		if (Instance == null)
		{
			Instance = new GoogleTranslate();
		}
		return Instance;
	}

	public void SetDefaultApiKey(string apikey)
	{
		this.apikey = apikey;
	}

	/// <summary>
	/// Returning true only means the request was handed to HttpManager; the result comes later
	/// through callback. A non-empty apikey replaces the stored key for later calls, even if this
	/// call then returns false.
	/// </summary>
	public bool TranslateLanguage(string source, string traget, string content, TranslateCallBack callback, string apikey = null)
	{
		string text = "jwt=";
		if (!string.IsNullOrEmpty(apikey))
		{
			this.apikey = apikey;
		}
		text += this.apikey;
		// Source is optional; with source "EN", target "FR" and content "hi" the query is
		// "jwt=<key>&source=en&target=fr&q=hi".
		if (!string.IsNullOrEmpty(source))
		{
			this.source = source.ToLower();
			text = text + "&source=" + this.source;
		}
		if (string.IsNullOrEmpty(traget))
		{
			return false;
		}
		this.traget = traget.ToLower();
		text = text + "&target=" + this.traget;
		if (string.IsNullOrEmpty(content))
		{
			return false;
		}
		string text2 = WWW.EscapeURL(content);
		text = text + "&q=" + text2;
		HttpManager.Instance.Send(requestUrl + text, null, null, delegate(object response)
		{
			// A null response is reported as code "4001", message "requestfailed" and no result.
			if (response == null)
			{
				callback("4001", "requestfailed", null);
			}
			else
			{
				Dictionary<string, object> dictionary = MiniJSON.Json.Deserialize(response as string) as Dictionary<string, object>;
				string text3 = dictionary["code"] as string;
				string text4 = dictionary["message"] as string;
				if (text3 == "1")
				{
					string result = dictionary["translatedText"] as string;
					callback(null, null, result);
				}
				else
				{
					callback(text3, text4, null);
				}
			}
		});
		return true;
	}
}
