/*
 * Checks text against a list of banned words stored in a character trie. Each node is a
 * Dictionary<char, object> of child nodes, and a '\0' key marks the end of a word. The constructor
 * builds the trie once from a text config asset and then unloads the asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class WordFilterManager
{
	#region Instance

	public static readonly WordFilterManager Instance = new WordFilterManager();

	#endregion

	#region 字段

	private Dictionary<char, object> wordDic;

	#endregion

	#region 构造函数

	public WordFilterManager()
	{
		wordDic = new Dictionary<char, object>();
		InitWord();
	}

	#endregion

	#region 公共方法

	private void InitWord()
	{
		TextAsset ta = ResourceManager.Instance.GetResource<TextAsset>("Config", "MaskWordConfig");
		if (ta != null)
		{
			string[] keys = ta.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
			int cnt = keys.Length;
			// Lines are split on CR and LF with empty entries dropped, so the first two non-empty
			// lines are skipped. Each remaining line is one word, matched case-sensitively.
			for (int i = 2; i < cnt; i++)
			{
				char[] charList = keys[i].ToCharArray();
				int len = charList.Length;

				object currentDic = wordDic;
				char key;
				for (int j = 0; j < len; j++)
				{
					key = charList[j];
					object value;
					if (!((Dictionary<char, object>)currentDic).TryGetValue(key, out value))
					{
						value = new Dictionary<char, object>();
						((Dictionary<char, object>)currentDic).Add(key, value);
					}
					currentDic = value;
				}
				if (!((Dictionary<char, object>)currentDic).ContainsKey('\0'))
				{
					((Dictionary<char, object>)currentDic).Add('\0', new Dictionary<char, object>());
				}
			}

			Resources.UnloadAsset(ta);
		}
	}
	/// <summary>
	/// 字符串内容是否合法
	/// </summary>
	/// <param name="str"></param>
	/// <returns></returns>
	public bool IsLegal(string str)
	{
		object currentDic;
		char[] chars = str.ToCharArray();
		object value;
		int len = chars.Length-1;
		// Tries every start position and fails at the first word end reached. With the word "ab",
		// input "xab" fails at start 1 after matching 'a' and then 'b'. Empty input is legal.
		for (int i = 0; i <= len; i++)
		{
			currentDic = wordDic;
			for (int j = i; j <= len; j++)
			{
				if (((Dictionary<char, object>)currentDic).TryGetValue(chars[j], out value))
				{
					currentDic = value;
					if (((Dictionary<char, object>)currentDic).ContainsKey('\0'))
					{
						return false;
					}
				}
				else
				{
					break;
				}
			}
		}
		return true;

	}

	#endregion



}
