using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reads a CSV from Resources: one row a line, cells split on commas, lines starting with # skipped.
/// </summary>
public class CsvReader
{
	public List<string[]> Rows = new List<string[]>();

	public CsvReader(string name)
	{
		TextAsset asset = (TextAsset)Resources.Load(name);
		foreach (string line in asset.text.Split('\n'))
		{
			string row = line.Trim('\r');
			if (row.Length > 0 && !row.StartsWith("#"))
			{
				Rows.Add(row.Split(','));
			}
		}
	}

	/// <summary>
	/// One column of every row, as numbers.
	/// </summary>
	public List<int> GetIntList(int column)
	{
		List<int> list = new List<int>();
		foreach (string[] row in Rows)
		{
			list.Add(int.Parse(row[column]));
		}
		return list;
	}
}
