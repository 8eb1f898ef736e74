/*
 * Loads a text resource and splits it into trimmed, non-blank lines, each cut on commas with no
 * quoting. Each call replaces the earlier rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSVReader {

	public List<string[]> csvDatas = new List<string[]>();

	// One string[] a non-empty line
	public void CSVRead( string path ){
		TextAsset csvFile = Resources.Load(path) as TextAsset;
		csvDatas.Clear();
		foreach( string line in csvFile.text.Split('\n') ){
			if( line.Trim() != string.Empty ){
				csvDatas.Add( line.Trim().Split(',') );
			}
		}
	}
}
