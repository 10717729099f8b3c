/*
 * Drives the shared ranking and manual screen. Start picks the heading by scene name, leaves any
 * playing BGM alone or else starts track 0, and arms a frame countdown that fetches the ranking
 * only on the ranking scene. Update runs three phases in order: the ranking countdown, a wait for
 * a primary click anywhere, then an exit countdown. That countdown fades out and loads the title
 * while keeping the SoundManager alive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ranking_ButtonCtrl : MonoBehaviour {
	private int		pbn;		//基本動作用入力格納用変数 */
	private int		pbc;		//基本動作用カウント格納用変数 */
	private float	scrx;		//カメラ追従用座標格納用変数/X */
	private float	scry;		//カメラ追従用座標格納用変数/Y */
	private float	scrz;		//カメラ追従用座標格納用変数/Z */
	private int		ranklc;		//ランキング受信用タイミング調整用変数 */
	private	SoundManager	soundM;		//効果音用サウンドマネージャ格納用 */

	void Start () {
		//キャラクターパーツ切り出し用オブジェクトに対して、文字列の初期入力を行う。*/
		if (SceneManager.GetActiveScene().name == "ranking") {
			GameObject.Find("CharParent_SimpleMNC").GetComponent<CharParent>().SetText ( "SCORE RANKING", 1.0f, 1.0f, 1.0f );
		} else {
			GameObject.Find("CharParent_SimpleMNC").GetComponent<CharParent>().SetText ( "SIMPLE MANUAL", 1.0f, 1.0f, 1.0f );
		}
		//BGM用AudioSourceの取得 */
		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
		if (!soundM.bgmCheck ()) {
			soundM.bgmPlay (0, 0.5f);
		}
		//基本動作用入力格納用変数/初期値にnull値を入れる */
		pbn = -1;
		//基本動作用カウント格納用変数の初期化 */
		pbc = 46;
		//ランキング受信用タイミング調整用変数/ランキング画面の場合のみランキングを受信する */
		if (SceneManager.GetActiveScene().name == "ranking") {
			// 32 frames: the first Update drops it to 31 and fetches. When it drops to 1, about 30
			// frames later, the result is copied into the text. Clicks are ignored until it
			// reaches 0.
			ranklc = 32;
		} else {
			ranklc = 0;
		}
		//画面のフェードイン開始 */
		FadeChange.isFadeIn = true;
	}

	void Update () {
		//ランキング受信用タイミング調整用変数が0より大きい間は、受信処理をする */
		if (ranklc > 0) {
			ranklc--;
			if (ranklc == 31) {
				//受信処理を行う */
				GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ().FetchRanking (null);
			} else if (ranklc == 1) {
				//受信終了まで30tだと考えられるので、それから1tまで下がったら、ランキングをテキストに */
				GameObject.Find ("Game_Ranking").GetComponent<UnityEngine.UI.Text> ().text = GameObject.Find ("QuickRanking").GetComponent<QuickRanking>().GetRankingByText ();
			}
		} else if ( pbn == -1 ) {
			if (Input.GetMouseButtonDown (0)) {
				//決定ボタンとして選択 */
				soundM.sePlay (2, 0.75f);
				pbn = 0;
			}
		} else {
			pbc--;		//カウンタを1減らす */
			// pbc starts at 46, so the first frame after a click already hits 45 and fade-out
			// begins at once. The title loads 45 frames later.
			if (pbc == 45) {
				//画面フェードアウト開始 */
				FadeChange.isFadeOut = true;
			} else if ( pbc <= 0 ) {
				//このゲームオブジェクトをロードで消えないように */
				DontDestroyOnLoad ( GameObject.Find ("SoundManager") );
				//タイトルに戻る */
				Application.LoadLevel ("title");	//タイトルシーンスタート */
			}
		}
	}
}
