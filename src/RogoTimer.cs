/*
 * Holds the logo screen for 240 frames: it fetches the ranking in Start, fades in on frame 1,
 * fades out on frame 200 and loads the title on frame 240.
 */
using UnityEngine;

public class RogoTimer : MonoBehaviour {
	private int		rogocnt;		//表示させておくカウンタ用変数 */

	void Start () {
		//ロゴが表示されている間にランキングを受信する。*/
		GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ().FetchRanking (null);
		//カウンタの初期化 */
		rogocnt = 0;
	}
	
	void Update () {
		//約4秒維持 */
		rogocnt++;
		if (rogocnt == 1) {
			//ロゴ画面をフェードインする */
			FadeChange.isFadeIn = true;
		} else if (rogocnt == 200) {
			//ロゴ画面をフェードアウトする */
			FadeChange.isFadeOut = true;
		} else if (rogocnt == 240) {
			//タイトルシーンスタート */
			Application.LoadLevel ("title");
		}
	}
}
