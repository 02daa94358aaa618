using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The share texts, read from the "ShareString" resource: one key=value a line.
/// </summary>
public class ReadString
{
	public Dictionary<string, string> StringDic = new Dictionary<string, string>();
	static ReadString Instance;

	public static ReadString GetInstance()
	{
		if (Instance == null)
		{
			Instance = new ReadString();
		}
		return Instance;
	}

	public void Read()
	{
		TextAsset asset = (TextAsset)Resources.Load("ShareString");
		foreach (string line in asset.text.Split('\n'))
		{
			int at = line.IndexOf('=');
			if (at > 0)
			{
				StringDic[line.Substring(0, at)] = line.Substring(at + 1).Trim('\r');
			}
		}
	}
}
