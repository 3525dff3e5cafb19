/*
 * Reports whether a string contains any UTF-16 code unit whose value falls in a fixed list of code
 * ranges; HasEmoji walks the characters and asks IsEmoji about each one.
 */
using System;

public static class EmojiUtils {
	public static bool HasEmoji(string str) {
		int code;
		// An empty string returns false and a null string throws here. The loop stops at the first
		// matching character.
		char[] chs=str.ToCharArray();
		for (int i = 0, len = chs.Length; i < len; i++)
		{
			code = Convert.ToInt32(chs[i]);
			if (IsEmoji(code)) return true;
		}
		return false;
	}

	private static bool IsEmoji(int code)
	{

		return (code >= 9728 && code <= 10175)||
				(code == 12349 || code == 8265 || code == 8252)||
				(code >= 8192 && code <= 8207)||
				(code >= 8232 && code <= 8239)||
				(code == 8287)||
				(code >= 8293 && code <= 8303)||
				(code >= 8448 && code <= 8527)||
				(code >= 8960 && code <= 9215)||
				(code >= 11008 && code <= 11263)||
				(code >= 10496 && code <= 10623)||
				(code >= 12800 && code <= 13055)||
				(code >= 55296 && code <= 57343)||
				(code >= 57344 && code <= 63743)||
				(code >= 65024 && code <= 65039)||
				(code >= 65536);
	}
}
