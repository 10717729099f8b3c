/*
 * Loads a text asset from Resources and stores each of its lines as an array of comma-separated
 * fields, replacing any rows from an earlier call.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CSVReader : MonoBehaviour {
	public List<string[]> csvDatas = new List<string[]>();
	//csvファイルの読み込み
	public void CSVRead(string FileName){
		csvDatas.Clear();
		TextAsset csv = Resources.Load(FileName) as TextAsset;
		
		StringReader reader = new StringReader(csv.text);

		
		//レベルデータの読み出し
		while(reader.Peek() > -1)
		{
			string line = reader.ReadLine();
			csvDatas.Add(line.Split(',')); //「,」で分割
		}
	}
}
