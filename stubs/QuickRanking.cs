/*
 * Stand-in for the QuickRanking service's client and its server: the stored entries (name, score)
 * live in memory for the run. Each call does its work at once and then calls back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class QuickRanking : MonoBehaviour {
	public static QuickRanking Instance;
	public int PlayerCount;
	List<KeyValuePair<string, int>> stored = new List<KeyValuePair<string, int>>();		//サーバ側の記録
	List<KeyValuePair<string, int>> fetched = new List<KeyValuePair<string, int>>();	//最後に受信したランキング

	void Awake () {
		Instance = this;
	}

	//スコアの高い順に受信
	public void FetchRanking (Action callback) {
		fetched = stored.OrderByDescending(e => e.Value).ToList();
		callback?.Invoke();
	}

	public void SaveRanking (string name, int score, Action callback) {
		stored.Add(new KeyValuePair<string, int>(name, score));
		callback?.Invoke();
	}

	//1行に1件: 順位、名前、スコア
	public string GetRankingByText () {
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < fetched.Count; i++) {
			sb.Append((i + 1) + ". " + fetched[i].Key + " " + fetched[i].Value + "\n");
		}
		return sb.ToString();
	}

	public void FetchPlayerCount (Action callback) {
		PlayerCount = stored.Count;
		callback?.Invoke();
	}
}
