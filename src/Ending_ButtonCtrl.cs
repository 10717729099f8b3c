/*
 * Runs the all-clear screen, where a tap on a tagged button starts a blink, then a fade, then a
 * scene change. pbn stays -1 until a button is hit and then holds which one was chosen, which
 * locks out further taps. pbc counts the frames of that sequence.
 */
using UnityEngine;

public class Ending_ButtonCtrl : MonoBehaviour {
	//変数宣言
	int	pbn;	//ボタンアニメーション再生フラグ
	int	pbc;	//ボタンアニメーション再生カウンタ
	Vector2 tp;
	Collider2D col;	//タップしたときのヒットテスト用
	SpriteRenderer buttonSR;	//タップしたときのヒットテスト用
	SoundManager soundM;

	// Use this for initialization
	void Start () {
		//最初の表示
		GameObject.Find("CharParent_AFClearNC").GetComponent<CharParent>().SetText("ALL FLOOR CLEAR!!",1.0f,1.0f,1.0f);

		//音楽設定
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmPlay(16,0.5f);

		//ボタンアニメーション
		pbn = -1;
		// Gives 105 frames: 60 of blinking, a fade started at 45, and the scene load once the
		// count reaches zero.
		pbc = 105;
		
		//表示開始
		FadeChange.isFadeIn = true;
	}
	
	// Update is called once per frame
	void Update () {

		if(pbn == -1)
		{
			if(Input.GetMouseButtonDown(0)){
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				col = Physics2D.OverlapPoint(tp);
				if(col != null){
					//next loop
					if(col.gameObject.tag == "Button_NextLoop"){
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1,0.75f);
						pbn = 0;
					//title
					}else if(col.gameObject.tag == "Button_End"){
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(2,0.75f);
						pbn = 1;
					}
				}
			}
		}
		else
		{
			//ボタンアニメーション
			pbc--;
			if(pbc > 45){
				// Example: pbc 104 gives 9 and greys the button, and 99 gives 4 and restores it,
				// so the button flashes every 10 frames.
				if((pbc-45) % 10 == 9){
					buttonSR.color = new Color(0.5f,0.5f,0.5f,1);
				}else if((pbc-45) % 10 == 4){
					buttonSR.color = new Color(1.0f,1.0f,1.0f,1);
				}
			}else if(pbc == 45){
				FadeChange.isFadeOut = true;
			}else if(pbc <=0){
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				switch(pbn)
				{
				case 0:
					// The next loop raises the loop count and restarts from the first floor.
					Game_FinishJudge.loop++;
					Game_FinishJudge.stage = 0;
					Application.LoadLevel("game");
					break;
				case 1:
					Application.LoadLevel("submit");
					break;
				}
			}
		}
	}
}
