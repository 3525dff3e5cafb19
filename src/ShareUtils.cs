using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Helpers shared by the client and the battle logic: logging, parsing of config cells and
/// protobuf serialization of battle messages.
/// </summary>
public static class ShareUtils
{
	public static bool IsClient()
	{
		return true;
	}

	public static void Log(object msg)
	{
		Debug.Log(msg);
	}

	public static void LogError(object msg)
	{
		Debug.LogError(msg);
	}

	#region Parse
	/// <summary>All numbers of the cell, split on every separator: "1,2;3" gives [1,2,3]. An empty cell leaves result as it was.</summary>
	public static void String2Ints(string str, char[] separators, ref int[] result)
	{
		if (string.IsNullOrEmpty(str)) return;
		string[] parts = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);
		result = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
			result[i] = int.Parse(parts[i]);
	}

	public static void String2Ints(string str, char[] separators, ref List<int> result)
	{
		int[] values = null;
		String2Ints(str, separators, ref values);
		if (values == null) return;
		if (result == null) result = new List<int>(values.Length);
		result.AddRange(values);
	}

	/// <summary>
	/// Groups of numbers: the last separator splits the groups and the first splits inside a group,
	/// so with Comma_Semicolon "1,2;3,4" gives [[1,2],[3,4]]. An empty cell leaves result as it was.
	/// </summary>
	public static void String2Ints(string str, char[] separators, ref int[][] result)
	{
		if (string.IsNullOrEmpty(str)) return;
		string[] groups = str.Split(new char[] { separators[separators.Length - 1] }, StringSplitOptions.RemoveEmptyEntries);
		char[] inner = new char[] { separators[0] };
		result = new int[groups.Length][];
		for (int i = 0; i < groups.Length; i++)
		{
			int[] values = new int[0];
			String2Ints(groups[i], inner, ref values);
			result[i] = values;
		}
	}

	/// <summary>All parts of the cell, split on every separator. An empty cell leaves result as it was.</summary>
	public static void String2Array(string str, char[] separators, ref string[] result)
	{
		if (string.IsNullOrEmpty(str)) return;
		result = str.Split(separators, StringSplitOptions.RemoveEmptyEntries);
	}
	#endregion

	#region Protobuf
	public static byte[] Serialize(object msg)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			ProtoBuf.Serializer.NonGeneric.Serialize(stream, msg);
			return stream.ToArray();
		}
	}

	public static T Deserialize<T>(byte[] data) where T : IExtensible
	{
		return Packet.Deserialize<T>(data ?? new byte[0]);
	}

	/// <summary>Writes msg to folder/fileName; false when the file cannot be written.</summary>
	public static bool SerializeToFile<T>(T msg, string folder, string fileName)
	{
		byte[] bytes = Serialize(msg);
		return FileUtils.WriteFile(Path.Combine(folder, fileName), ref bytes);
	}
	#endregion
}
