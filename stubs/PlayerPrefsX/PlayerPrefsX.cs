// Stand-in for the PlayerPrefsX helper: int and string arrays kept in PlayerPrefs, one
// separated string per key.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	const char Separator = '|';

	public static int[] GetIntArray(string key)
	{
		string s = PlayerPrefs.GetString(key, "");
		return s.Length == 0 ? new int[0] : Array.ConvertAll(s.Split(Separator), int.Parse);
	}

	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(Separator.ToString(), values));
	}

	public static void SetStringArray(string key, string[] values)
	{
		PlayerPrefs.SetString(key, string.Join(Separator.ToString(), values));
	}
}
