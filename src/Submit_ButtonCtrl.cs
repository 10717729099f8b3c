/*
 * Runs the score submit screen's exit. Start plays BGM 17 only when nothing is playing. A tap on
 * the Button_OK collider blinks that button, fades out and returns to the title with BGM stopped
 * and the SoundManager kept across the load.
 */
using UnityEngine;

public class Submit_ButtonCtrl : MonoBehaviour {
	private int		pbn;		//基本動作用入力格納用変数 */
	private int		pbc;		//基本動作用カウント格納用変数 */
	private Vector2	tp;			//タッチ点の座標取得用 */
	private Collider2D	col;	//取得した当たり判定格納用 */
	private SpriteRenderer	buttonSR;	//決定ボタン格納用 */
	private SoundManager	soundM;		//効果音用サウンドマネージャ格納用 */

	void Start () {
		//キャラクターパーツ切り出し用オブジェクトに対して、文字列の初期入力を行う。*/
		GameObject.Find ("CharParent_SScoreNC").GetComponent<CharParent>().SetText ( "SCORE SUBMIT", 1.0f, 1.0f, 1.0f );
		//BGM用AudioSourceの取得 */
		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
		//音がなってなければ設定 */
		if (!soundM.bgmCheck ()) {
			//スコア画面用のBGMを再生 */
			soundM.bgmPlay (17, 0.5f);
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
					//取得した入力が、Button_OKイメージの場合の処理へ移行 */
					if (col.gameObject.tag == "Button_OK") {
						//getComponentを用いて、今まで調べたゲームオブジェクトから、色情報取得用変数に格納 */
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						//決定ボタンとして選択 */
						soundM.sePlay (2, 0.75f);
						// Stops further taps from being read; buttonSR is set just above, so the
						// blink step can use it.
						pbn = 0;
					}
				}
			}
		} else {
			pbc--;		//カウンタを1減らす */
			// Same timing as the other screens: counting down from 105, the button turns grey at
			// pbc 104, 94 … 54 and white at 99, 89 … 49. Fade-out starts at 45 and the title loads
			// when pbc reaches 0.
			if ( pbc > 45 ) {
				if ((pbc - 45) % 10 == 9) {
					buttonSR.color = new Color (0.5f, 0.5f, 0.5f, 1.0f);
				} else if ((pbc - 45) % 10 == 4) {
					buttonSR.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
				}
			}
			//カウンタが45になったら、画面フェードアウト開始 */
			else if (pbc == 45) {
				//フェード開始 */
				FadeChange.isFadeOut = true;
			}
			//カウンタが0以下になったら、タイトルへ移行 */
			else if ( pbc <= 0 ) {
				//AudioSourceの再生を停止する */
				soundM.bgmStop ();
				//このゲームオブジェクトをロードで消えないように */
				DontDestroyOnLoad ( GameObject.Find ("SoundManager") );
				Application.LoadLevel ("title");	//タイトルシーンスタート */
			} 
		}
	}
}
