/*
 * Drives each floor through a frame-counted state machine held in static fields. In state 0 the
 * floor title shows for 240 frames. State 1 is play, state 2 shows the clear banner and fades to
 * the next floor, and state 3 shows game over and fades to the submit scene. During play, items,
 * item effect time, the timer and the end checks run only on every third unpaused frame. Start
 * draws stage, timer, score and zanki without setting them.
 */
using UnityEngine;

public class Game_FinishJudge : MonoBehaviour {
	//変数宣言
	public static int gamef;	//ゲーム終了フラグ 0:クリア表示中　1:プレイ中　2:クリア表示後　3:終了表示後
	public static bool pausef;	//パウスフラグ
	public static int playwc;	//プレイヤー移動ウエイトフラグ　0:移動　1-2:待ちカウント
	public static int loop;		//ループ数
	public static int stage;	//フロア数
	public static int timer;	//ループ、フロア開始時のタイマ初期値
	public static int score;	//スコア
	public static int zanki;	//残機数
	public static int itemc;	//アイテムカウント
	public static int clearc;	//表示中の文字列カウント
	public static int misoc;	//取るべきドットの数
	public static int extends;	//次にもらえる残機まで基準のスコア
	public static int itn;	//アイテムの種類
	public static int itt;	//アイテムの効果時間
	CharParent charFl;		//文字表示
	CharParent charTi;		//文字表示
	CharParent charSc;		//文字表示
	CharParent charZa;		//文字表示
	CharParent charFlI;		//文字表示
	Game_PlayerBorn plpEB;		//プレイヤーとエネミーの事前定義
	BGParent mainBGP;			//背景の事前定義
	SoundManager soundM;	//音楽定義

	void Start () {

		//文字列の表示
		GameObject.Find("CharParent_FloorNC").GetComponent<CharParent>().SetText("FLOOR:",1.0f,1.0f,1.0f);
		GameObject.Find("CharParent_TimeNC").GetComponent<CharParent>().SetText("TIME:",1.0f,1.0f,1.0f);
		GameObject.Find("CharParent_ScoreNC").GetComponent<CharParent>().SetText("SC:",1.0f,1.0f,1.0f);
		GameObject.Find("CharParent_LivesNC").GetComponent<CharParent>().SetText("LIVES:",1.0f,1.0f,1.0f);
		//参照格納
		charFl = GameObject.Find("CharParent_Floor").GetComponent<CharParent>();
		charTi = GameObject.Find("CharParent_Time").GetComponent<CharParent>();
		charSc = GameObject.Find("CharParent_Score").GetComponent<CharParent>();
		charZa = GameObject.Find("CharParent_Lives").GetComponent<CharParent>();
		charFlI = GameObject.Find("CharParent_FloorI").GetComponent<CharParent>();
		plpEB = GameObject.Find("PlayerParent").GetComponent<Game_PlayerBorn>();
		mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

		//変数の初期化
		clearc = 240;
		gamef = 0;
		pausef = false;

		//画面初期表示の呼び出し
		GameObject.Find("BGParent_Main").GetComponent<Game_StageInit>().MapInit(stage);

		//ステージ数表示
		charFlI.transform.position = new Vector3(0.24f, 0, 0);
		charFlI.SetText("FLOOR " + (stage + 1).ToString("D2"),1.0f,1.0f,1.0f);
		charFl.SetText((stage + 1).ToString("D2"),1.0f,1.0f,1.0f);
		charTi.SetText(timer.ToString ("D5"),1.0f,1.0f,1.0f);
		DrawScore(score);
		DrawZanki(zanki);
		FadeChange.isFadeIn = true;
	}

	//基準スコアに達する度に残機プラス
	void Update(){
		// Only one life is granted per frame, so a score far past the threshold earns the
		// remaining lives on following frames, 2500 points apart.
		if(score>=extends){
			soundM.sePlay(8,0.75f);	//音楽
			zanki++;	//残機プラス
			DrawZanki(zanki);	//画面表示
			extends+=2500;	//残機増加の条件を2500スコア追加
		}
		//フロア開始
		if(gamef==0)
		{
			if(clearc>0)
				clearc--;
			else{
				charFlI.ClrText();
				if(stage == 24){
					soundM.bgmPlay(10,0.5f);
				}else{
					// Music cycles through eight tracks by floor, so stage 9 plays track 3, while
					// the last floor, stage 24, uses track 10.
					soundM.bgmPlay(stage%8+2,0.5f);	//音楽
				}
				itemc = 0;
				// Starting at 2 makes the first increment in play wrap to 0, so play logic and
				// scrolling run on the very first play frame.
				playwc = 2;
				gamef = 1;
			}
		}else if(gamef==1)
		{
			//ポーズの切り替え
			if(Game_GetButton.btn[1,4]){
				soundM.sePlay(3,0.75f);	//音楽
				// Pausing freezes playwc, which stops the timer, items and scrolling together.
				pausef = !pausef;	//ポーズ
			}
			//画面停止中ではない場合
			if(!pausef){
				playwc = (playwc+1)%3;	//絶対に止まらない状態＝少し遅い
				if(playwc==0){
					// itemc wraps every 800 play ticks, so items show from tick 200 to tick 500 of
					// each cycle at every spot listed in fldit.
					itemc = (itemc+1)%800;
					int i;
					//アイテム出現
					if(itemc==200){
						// The upper bound is excluded, so every spot gets the same one of five
						// item numbers.
						int yy = UnityEngine.Random.Range(0,5);	//0-4の間の乱数
						for(i=0;i<Game_StageInit.flditc;i++){
							Game_StageInit.fld[Game_StageInit.fldit[i,1]*Game_StageInit.fldw+Game_StageInit.fldit[i,0]] = yy+12;//アイテム番号12-16を格納
							mainBGP.SetChip(Game_StageInit.fldit[i,0],Game_StageInit.fldit[i,1],(yy+12),1.0f,1.0f,1.0f);
						}
					//アイテム消滅
					}else if(itemc==500){
						for(i=0;i<Game_StageInit.flditc;i++){
							Game_StageInit.fld[Game_StageInit.fldit[i,1]*Game_StageInit.fldw+Game_StageInit.fldit[i,0]] = 0;
							mainBGP.SetChip(Game_StageInit.fldit[i,0],Game_StageInit.fldit[i,1],0,1.0f,1.0f,1.0f);
						}						
					}
					//アイテム効果時間減少
					if(itn != 0){
						// itt counts play ticks, not frames. When it runs out, the floor music
						// resumes and the effect of item kind 1 or 3 is undone.
						itt--;
						if(itt <= 0){
							if(stage == 24){
								soundM.bgmPlay(10,0.5f);
							}else{
								soundM.bgmPlay(stage%8+2,0.5f);
							}
							switch(itn){
							case 1:
								plpEB.SpeedCEnemys(false);
								break;
							case 3:
								// Turns every cell holding 11 back to 10, in both the field array
								// and the drawn chip.
								for(int y=0;y<Game_StageInit.fldh;y++){
									for(int x=0;x<Game_StageInit.fldw;x++){
										if(Game_StageInit.fld[y*Game_StageInit.fldw+x] == 11){
											Game_StageInit.fld[y*Game_StageInit.fldw+x] = 10;
											mainBGP.SetChip(x,y,10,1.0f,1.0f,1.0f);
										}
									}
								}
								break;
							}
							itn = 0;
						}
					}
					//タイマーの制御
					if(timer>0)
						timer--;
					//タイマーを画面に表示
					charTi.SetText(timer.ToString ("D5"),1.0f,1.0f,1.0f);
					//ゲームオーバーの判定
					if(zanki<=0){
						charFlI.transform.position = new Vector3(0.16f, 0, 0);
						charFlI.SetText("GAME OVER",1.0f,1.0f,1.0f);
						soundM.bgmStop();
						clearc = 240;
						gamef = 3;
					//フロアクリアの判定
					}else if(misoc<=0){
						charFlI.transform.position = new Vector3(0f, 0, 0);
						charFlI.SetText("FLOOR CLEAR",1.0f,1.0f,1.0f);
						// The bonus is half the remaining timer, rounded down by integer division;
						// for example, 1235 adds 617.
						score+=Mathf.FloorToInt(timer/2);
						DrawScore(score);
						soundM.bgmPlay(15,0.5f);
						clearc = 240;
						gamef = 2;
					}
				}
			}
		}else if(gamef==2){
			if(clearc > 0){
				clearc--;
				if(clearc==0){
					charFlI.ClrText();
					FadeChange.isFadeOut = true;
				}
			}else if(!FadeChange.isFadeOut){
				stage++;
					charFl.SetText((stage + 1).ToString("D2"),1.0f,1.0f,1.0f);

				// stage counts from 0, so reaching 25 means all 25 floors are done.
				if(stage == 25){
					DontDestroyOnLoad(GameObject.Find("SoundManager"));
					Application.LoadLevel("ending");
				}else{
					clearc = 240;
					gamef = 0;
					GameObject.Find("BGParent_Main").GetComponent<Game_StageInit>().MapInit(stage);
					//ステージ数表示
					charFlI.transform.position = new Vector3(0.24f, 0, 0);
					charFlI.SetText("FLOOR " + (stage + 1).ToString("D2"),1.0f,1.0f,1.0f);
					charTi.SetText(timer.ToString ("D5"),1.0f,1.0f,1.0f);
					FadeChange.isFadeIn = true;
				}

			}
		}else if(gamef==3){
			if(clearc > 0){
				clearc--;
				if(clearc==0){
					FadeChange.isFadeOut = true;
				}
			}else if(!FadeChange.isFadeOut){
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				Application.LoadLevel("submit");
			}
		}
	}
	
	//現在の残機数やスコアを表示するメソッド
	public void DrawScore(int score){
		// Clamps the score to 0 through 999999 and pads it to six digits, so 1234 shows as 001234.
		charSc.SetText(Mathf.Min(Mathf.Max( 0, score ), 999999).ToString("D6"),1.0f,1.0f,1.0f);
	}
	//残機の表示
	public void DrawZanki(int zanki){
		// Shows lives minus the one in play, clamped to 0 through 99, so zanki 3 shows as 02.
		charZa.SetText(Mathf.Min(Mathf.Max( 0, zanki-1 ), 99).ToString("D2"),1.0f,1.0f,1.0f);
	}
}
