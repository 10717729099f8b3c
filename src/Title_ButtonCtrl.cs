using UnityEngine;
using System;          	//時刻取得処理用 */
using UnityEngine.UI;   //UI関係のコードとして取り込む */

public class Title_ButtonCtrl : MonoBehaviour {
	private int		pbn;		//基本動作用入力格納用変数 */
	private int		pbc;		//基本動作用カウント格納用変数 */
	private Vector2	tp;			//タッチ点の座標取得用 */
	private Collider2D		col;	//取得した当たり判定格納用 */
	private SpriteRenderer	buttonSR;	//決定ボタン格納用 */
	private SoundManager	soundM;		//効果音用サウンドマネージャ格納用 */

	void Start () {
		//コピーライトをテキストに */
		GameObject.Find ("Copyright").GetComponent<Text>().text = "(C) BRINOBEX 2017-" + DateTime.Now.Year.ToString();
		//BGM用AudioSourceの取得 */
		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
		//音がなってなければ設定 */
		if (!soundM.bgmCheck ()) {
			//タイトル用のBGMを再生 */
			soundM.bgmPlay (0, 0.5f);
		}
		//基本動作用入力格納用変数/初期値にnull値を入れる */
		pbn = -1;
		//基本動作用カウント格納用変数の初期化 */
		pbc = 105;
		//画面のフェードイン開始 */
		FadeChange.isFadeIn = true;
	}

	void Update () {
		if ( pbn == -1 ) {
			if (Input.GetMouseButtonDown (0)) {
				//タッチ点取得 */
				tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				col = Physics2D.OverlapPoint (tp);
				if (col != null) {
					//取得した入力が、Button_NewGameイメージの場合の処理へ移行 */
					if (col.gameObject.tag == "Button_NewGame") {
						//getComponentを用いて、今まで調べたゲームオブジェクトから、色情報取得用変数に格納 */
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						//決定ボタンとして選択 */
						soundM.sePlay (1, 0.75f);
						// Each menu button stores its own renderer and plays the same SE 1; only
						// the pbn value differs, and it later picks the target scene.
						pbn = 0;
					} else if (col.gameObject.tag == "Button_Ranking") {
						//getComponentを用いて、今まで調べたゲームオブジェクトから、色情報取得用変数に格納 */
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						//決定ボタンとして選択 */
						soundM.sePlay (1, 0.75f);
						pbn = 1;
					} else if (col.gameObject.tag == "Button_Manual") {
						//getComponentを用いて、今まで調べたゲームオブジェクトから、色情報取得用変数に格納 */
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						//決定ボタンとして選択 */
						soundM.sePlay (1, 0.75f);
						pbn = 2;
					} else if (col.gameObject.tag == "Button_STest") {
						//getComponentを用いて、今まで調べたゲームオブジェクトから、色情報取得用変数に格納 */
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						//決定ボタンとして選択 */
						soundM.sePlay (1, 0.75f);
						pbn = 3;
					}
				}
			}
		} else {
			pbc--;		//カウンタを1減らす */
			if ( pbc > 45 ) {
				//10カウント毎に */
				if ((pbc - 45) % 10 == 9) {
					buttonSR.color = new Color (0.5f, 0.5f, 0.5f, 1.0f);
				} else if ((pbc - 45) % 10 == 4) {
					buttonSR.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
				}
			}
			//カウンタが45になったら、画面フェードアウト開始 */
			else if ( pbc == 45 ) {
				FadeChange.isFadeOut = true;
			}
			//カウンタが0以下になったら、選択されたシーンへ移行 */
			else if ( pbc <= 0 ) {
				//このゲームオブジェクトをロードで消えないように */
				DontDestroyOnLoad ( GameObject.Find ("SoundManager") );
				//pbnで遷移先を判定 */
				switch (pbn) {
				// A new game first resets the static Game_FinishJudge fields. Static fields
				// outlive scene loads, so without this the loop, stage, score, zanki and extends
				// values of the last run would carry over.
				case 0:
					//ループ回数の初期化 */
					Game_FinishJudge.loop = 0;
					//ステージ数の格納用変数の初期化 */
					Game_FinishJudge.stage = 0;
					//スコアの格納用変数の初期化 */
					Game_FinishJudge.score = 0;
					//残機数の初期化 */
					Game_FinishJudge.zanki = 4;
					//エクステンド用変数の初期化 */
					Game_FinishJudge.extends = 1000;
					Application.LoadLevel ("game");			//元ゲームスタート */
					break;
				case 1:
					Application.LoadLevel ("ranking");		//ランキング表示スタート */
					break;
				case 2:
					Application.LoadLevel ("manual");		//簡易取説スタート */
					break;
				// BGM is stopped before the sound test scene loads, so that scene starts in
				// silence.
				case 3:
					//BGM停止しとく */
					soundM.bgmStop ();
					Application.LoadLevel ("stest");		//サウンドテストスタート */
					break;
				}
			} 
		}
	}
}
