/*
 * Keeps the view on the player by stepping static scroll offsets during unpaused play ticks. It
 * then moves BGParent's chip grid to match. scrx and scry persist between frames.
 */
using UnityEngine;

//プレイヤーが画面端に行くと画面がスクロールする処理を行うスクリプト

public class Game_FieldScrl : MonoBehaviour {
	//変数宣言
	public static int myx;	//Player_Jのｘ座標
	public static int myy;	//Player_Jのｙ座標
	public static int scrx; //プレイヤーがx軸の画面端に来た時の座標
	public static int scry;	//プレイヤーがy軸の画面端に来た時の座標
	BGParent mainBGP;

	void Awake () {
		//mainBGPのスクリプトを参照
		mainBGP = GetComponent< BGParent >();
	}

	//プレイ中は毎フレーム画面スクロールを行う
	void Update () {
		if(Game_FinishJudge.gamef == 1) {
			//スクリプト停止していなければ画面スクロール
			if (!Game_FinishJudge.pausef && Game_FinishJudge.playwc == 0) {
				BGScr();
			}
		}
	}

	//画面スクロール処理
	public void BGScr() {
		while (true) {
			if (127 <= myy - scry && myy - scry < (127 + 2)) break;
			if ((127 + 2) <= myy - scry && (Game_StageInit.fldh - 1) * 16 - 241 < scry) break;
			if (myy - scry < 127 && scry <= 0) break;
			if ((127 + 2) <= myy - scry) scry++;
			if (myy - scry < 127) scry--;
		}
		while (true) {
			// Steps scrx by one until the player sits 127 or 128 past it, or an edge stops it. For
			// example, myx 300 and scrx 100 end at 172. With fldw 30, stepping stops once scrx
			// exceeds 223.
			if (127 <= myx - scrx && myx - scrx < (127 + 2)) break;
			if ((127 + 2) <= myx - scrx && (Game_StageInit.fldw - 1) * 16 - 241 < scrx) break;
			if (myx - scrx < 127 && scrx <= 0) break;
			if ((127 + 2) <= myx - scrx) scrx++;
			if (myx - scrx < 127) scrx--;
		}
		mainBGP.OfsBG(new Vector3((-scrx - 48) * 0.01f, (-scry - 128) * 0.01f, 0));
	}
}
