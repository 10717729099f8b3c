/*
 * Moves one grid character, the player or an enemy, across the static stage array pixel by pixel,
 * and draws it. Positions are kept in field pixels, where a tile centre is tile*16+8. Each step
 * probes the tiles just past the body's edges in all four directions: values 1 to 9 block, 10 and
 * 11 are dots, and 12 to 16 are items. The player steers by Game_GetButton.btn, eats dots and
 * items, and updates the shared score, lives and item state in Game_FinishJudge. Enemies turn back
 * at blocks and may turn at random at tile centres. PBorn must run before the first Update, and
 * OnTriggerStay2D handles player-enemy contact.
 */
using UnityEngine;

public class Game_PlayerCtrl : MonoBehaviour {

    private int pln;                                //キャラ番号
    private int plsx;                               //スタート地点x
    private int plsy;                               //スタート地点y
    /// <summary>
    /// Field pixels, not world units; at a tile centre plx%16 and ply%16 are both 8, which the
    /// enemy turn test checks.
    /// </summary>
    private int plx;                                //座標x*16+8
    private int ply;                                //座標y*16+8
    /// <summary>
    /// plh 0 decreases ply and plh 1 increases it. The value also picks the sprite and the row of
    /// chk that is used.
    /// </summary>
    private int plh;                                //向いている方向　0=上,1=下,2=左,3=右
    /// <summary>
    /// Pixels moved per frame: Update runs this many one-pixel steps.
    /// </summary>
    private int pls;                                //電池の減る時間
    /// <summary>
    /// Frames left in the knocked-out state. While it is above 0 the character does not move and
    /// shows the dead sprite.
    /// </summary>
    private int pld;                                //キャラやられ判定
    /// <summary>
    /// Frames of invincibility. While it is above 0, contact cannot hurt the player, and an enemy
    /// cannot be knocked out by it.
    /// </summary>
    private int plm;                                //無敵時間
    /// <summary>
    /// Cycles from 0 to 9, and anic/5 picks one of two walk frames.
    /// </summary>
    private int anic;                               //アニメーション用カウンタ
    
    /// <summary>
    /// Needs at least 14 sprites: 0 to 7 are player walk frames (two per direction), 8 is the
    /// player dead, 9 to 12 are enemy directions and 13 is the enemy dead.
    /// </summary>
    public Sprite[] Chr;                            //キャラクター表示画像
    private SpriteRenderer plSR;                    //キャラクター表示用SpriteRenderer
    private Game_PlayerBorn plpEB;                  //プレイヤーの数を調べる用
    private Game_FinishJudge bgFJ;                  //スコア等を描くのに使用
    private BGParent mainBGP;                       //壁判定用
    private SoundManager soundM;                    //効果音再生用
    
    void Update () {
        int a;
        int b;
        int c;
        // Row is a direction numbered like plh; columns are the two edge probes and the centre
        // probe on that side.
        int[,] chk = new int[4,3];                  //四方の壁判定用
        
        // Nothing moves, counts down or animates unless gamef is 1, the game is not paused and
        // playwc is 0.
        if (Game_FinishJudge.gamef==1 && !Game_FinishJudge.pausef && Game_FinishJudge.playwc==0) {  //キャラ解説画面以外
            if (pld<=0) {                                                   //穴に落ちていない
                // One pass per pixel of speed, so walls are checked at every pixel. A break ends
                // the whole frame's movement.
                for (a=0 ; a<pls ; a++) {
                    // Each index is clamped to the field. Example at plx=24, ply=24: direction 0
                    // reads row (24-9)/16=0 in columns 16/16, 24/16 and 31/16, all 1, which is the
                    // single tile just past the body's edge. At plx=25 the right probe becomes
                    // 32/16=2, so the body spans two columns, and both must be open before it can
                    // turn vertically.
                    chk[0,0] = Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply-9)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx-8)/16)),Game_StageInit.fldw-1)];
                    chk[0,1] = Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply-9)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx)/16)),Game_StageInit.fldw-1)];
                    chk[0,2] = Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply-9)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx+7)/16)),Game_StageInit.fldw-1)];
                    
                    // Direction 1 looks one pixel past the opposite edge, at row (ply+8)/16.
                    chk[1,0] = Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply+8)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx-8)/16)),Game_StageInit.fldw-1)];
                    chk[1,1] = Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply+8)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx)/16)),Game_StageInit.fldw-1)];
                    chk[1,2] = Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply+8)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx+7)/16)),Game_StageInit.fldw-1)];
                    
                    // Left and right mirror this: column (plx-9)/16 or (plx+8)/16, read at rows
                    // for the body's two edges and its centre.
                    chk[2,0] = Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply-8)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx-9)/16)),Game_StageInit.fldw-1)];
                    chk[2,1] = Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx-9)/16)),Game_StageInit.fldw-1)];
                    chk[2,2] = Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply+7)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx-9)/16)),Game_StageInit.fldw-1)];

                    chk[3,0] = Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply-8)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx+8)/16)),Game_StageInit.fldw-1)];
                    chk[3,1] = Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx+8)/16)),Game_StageInit.fldw-1)];
                    chk[3,2] = Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply+7)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx+8)/16)),Game_StageInit.fldw-1)];

                    // A key takes effect only if both edge probes on that side are open, so the
                    // body must line up with a corridor to enter it. Keys are tested in this
                    // order, so when several are held the last open one wins: right over left over
                    // up over down.
                    if (pln==0) {                                           //やるお
                        // The down key sets plh 0, which decreases ply, and the world-y formula
                        // below then places the sprite lower on screen.
                        if (Game_GetButton.btn[0,1]) {                          //十字キー下が押された
                            if (1>chk[0,0] || chk[0,0]>=10) {                           //ブロック判定
                                if (1>chk[0,2] || chk[0,2]>=10) {                       //ブロック判定
                                    plh = 0;
                                }
                            }
                        }
                        if (Game_GetButton.btn[0,0]) {                          //十字キー上が押された
                            if (1>chk[1,0] || chk[1,0]>=10) {                           //ブロック判定
                                if (1>chk[1,2] || chk[1,2]>=10) {                       //ブロック判定
                                    plh = 1;
                                }
                            }
                        }
                        if (Game_GetButton.btn[0,2]) {                          //十字キー左が押された
                            if (1>chk[2,0] || chk[2,0]>=10) {                           //ブロック判定
                                if (1>chk[2,2] || chk[2,2]>=10) {                       //ブロック判定
                                    plh = 2;
                                }
                            }
                        }
                        if (Game_GetButton.btn[0,3]) {                          //十字キー右が押された
                            if (1>chk[3,0] || chk[3,0]>=10) {                           //ブロック判定
                                if (1>chk[3,2] || chk[3,2]>=10) {                       //ブロック判定
                                    plh = 3;
                                }
                            }
                        }
                        // Blocked ahead: the player stops for the rest of this frame and keeps its
                        // direction until a key opens another way.
                        if ((1<=chk[plh,0] && chk[plh,0]<10) || (1<=chk[plh,2] && chk[plh,2]<10)) {                 //進む方向にブロックがある
                            break;                                                                                  //以下の処理をすべて捨てる
                        }
                        // The centre probe lies just past the body, so a dot is eaten as the
                        // leading edge enters its tile. misoc counts the dots left on the stage.
                        if (10<=chk[plh,1] && chk[plh,1]<12) {                  //中央がドットの場合
                            soundM.sePlay(4,0.75f);                                 //ドット食べ音声再生
                            Game_FinishJudge.misoc--;
                            // Code 10 scores 1 and code 11 scores 2.
                            if (chk[plh,1]==10) {
                                Game_FinishJudge.score ++;                          //通常ドット取得
                            }
                            else {
                                Game_FinishJudge.score += 2;                        //大ドット取得
                            }
                            bgFJ.DrawScore(Game_FinishJudge.score);                 //スコア描画
                        
                            // Clears the same cell that chk[plh,1] read, in both the array and the
                            // drawn chip, so the dot is counted only once.
                            switch (plh) {                                              //進む方向によって対応箇所をドットを消す
                                case 0:
                                    Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply-9)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor(plx/16)),Game_StageInit.fldw-1)] = 0;
                                    mainBGP.SetChip(Mathf.Min(Mathf.Max(0,(int)Mathf.Floor(plx/16)),Game_StageInit.fldw-1),Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply-9)/16)),Game_StageInit.fldh-1),0,1,1,1);
                                    break;
                                case 1:
                                    Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply+8)/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor(plx/16)),Game_StageInit.fldw-1)] = 0;
                                    mainBGP.SetChip(Mathf.Min(Mathf.Max(0,(int)Mathf.Floor(plx/16)),Game_StageInit.fldw-1),Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((ply+8)/16)),Game_StageInit.fldh-1),0,1,1,1);
                                    break;
                                case 2:
                                    Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor(ply/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx-9)/16)),Game_StageInit.fldw-1)] = 0;
                                    mainBGP.SetChip(Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx-9)/16)),Game_StageInit.fldw-1),Mathf.Min(Mathf.Max(0,(int)Mathf.Floor(ply/16)),Game_StageInit.fldh-1),0,1,1,1);
                                    break;
                                case 3:
                                    Game_StageInit.fld[Mathf.Min(Mathf.Max(0,(int)Mathf.Floor(ply/16)),Game_StageInit.fldh-1)*Game_StageInit.fldw+Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx+8)/16)),Game_StageInit.fldw-1)] = 0;
                                    mainBGP.SetChip(Mathf.Min(Mathf.Max(0,(int)Mathf.Floor((plx+8)/16)),Game_StageInit.fldw-1),Mathf.Min(Mathf.Max(0,(int)Mathf.Floor(ply/16)),Game_StageInit.fldh-1),0,1,1,1);
                                    break;
                            }
                        }
                        else if (12<=chk[plh,1] && chk[plh,1]<17) {             //中央がアイテムの場合
                            if (chk[plh,1]==16) {                                   //残機アップアイテム
                                soundM.sePlay(8,0.75f);                             //アイテム取得音声再生
                                Game_FinishJudge.zanki ++;
                                bgFJ.DrawZanki(Game_FinishJudge.zanki);             //残機描画
                            }
                            else {                                                  //効果アイテム
                                soundM.sePlay(7,0.75f);                             //アイテム取得音声再生
                                // The track is code minus 1, so codes 12 to 15 play tracks 11 to
                                // 14.
                                soundM.bgmPlay(chk[plh,1]-1,0.5f);                  //アイテム効果中の音楽再生
                                // Codes 12 to 15 give itn 1 to 4. itn 2 makes the player
                                // see-through and immune to contact, and itn 4 lets it knock out
                                // enemies.
                                Game_FinishJudge.itn = chk[plh,1]-11;               //アイテム番号
                                Game_FinishJudge.itt = 500;                         //カウンタスタート
                                switch (Game_FinishJudge.itn) {
                                    case 1:                                         //対戦相手スピードダウンアイテム
                                        plpEB.SpeedCEnemys(true);                       //自分のスピードを２倍、相手を減速
                                        break;
                                    // Turns every code 10 dot into code 11, so each later dot
                                    // scores 2. misoc stays correct because both codes are counted
                                    // as dots.
                                    case 3:                                         //相手フリック無効化アイテム
                                        for (c=0 ; c<Game_StageInit.fldh ; c++) {       //すべてのブロックで
                                            for (b=0 ; b<Game_StageInit.fldw ; b++) {   //ステージ配列の中から
                                                if (Game_StageInit.fld[c*Game_StageInit.fldw+b]==10) {  //フリック有効マスを検索
                                                    Game_StageInit.fld[c*Game_StageInit.fldw+b] = 11;   //フリック無効マスに変更
                                                    mainBGP.SetChip(b,c,11,1,1,1);
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                            Game_FinishJudge.score += 10;                           //スコアを１０足す
                            bgFJ.DrawScore(Game_FinishJudge.score);                 //スコア描画
                                                
                            // Clears every position in fldit, not only the item eaten, so no item
                            // remains after one pickup.
                            for (b=0 ; b<Game_StageInit.flditc ; b++) {             //アイテムを消す
                                Game_StageInit.fld[Game_StageInit.fldit[b,1]*Game_StageInit.fldw
                                    +Game_StageInit.fldit[b,0]] = 0;
                                mainBGP.SetChip(Game_StageInit.fldit[b,0]
                                    ,Game_StageInit.fldit[b,1],0,1,1,1);
                            }
                        }
                    }
                    else {                                                  //相手
                        // A block ahead makes the enemy turn back, and the one-pixel step below
                        // still happens in this pass.
                        if ((1<=chk[plh,0] && chk[plh,0]<10) || (1<=chk[plh,2] && chk[plh,2]<10)) {  //進む場所が数字のブロック
                            switch (plh) {
                            case 0:         //上を向いているなら反転
                                plh = 1;
                                break;
                            case 1:         //下を向いているなら反転
                                plh = 0;
                                break;
                            case 2:         //左を向いているなら反転
                                plh = 3;
                                break;
                            case 3:         //右を向いているなら反転
                                plh = 2;
                                break;
                            }
                        }
                        // A turn is tried only at an exact tile centre, where the probes on each
                        // perpendicular side fall in one tile.
                        if (plx%16 == 8 && ply%16 == 8) {                         //相手がマスの中央にいたなら
                            // The int overload excludes 3, so c is 0, 1 or 2. 0 keeps going
                            // straight, and 1 or 2 tries one of the two perpendicular directions
                            // if it is open, each with a one-third chance.
                            c = Random.Range(0, 3);                             //乱数で３パターンの方向制御
                            if (plh < 2) {
                                switch (c) {
                                case 1:                                         //右左どちらかを向く
                                    if (1>chk[2,0] || chk[2,0]>=10) {               //ブロック判定
                                        if (1>chk[2,2] || chk[2,2]>=10) {           //ブロック判定
                                            plh = 2;
                                        }
                                    }
                                    break;
                                case 2:                                         //右左どちらかを向く
                                    if (1>chk[3,0] || chk[3,0]>=10) {               //ブロック判定
                                        if (1>chk[3,2] || chk[3,2]>=10) {           //ブロック判定
                                            plh = 3;
                                        }
                                    }
                                    break;
                                }
                            }
                            else {
                                switch (c) {
                                case 1:                                         //上下どちらかを向く
                                    if (1>chk[0,0] || chk[0,0]>=10) {               //ブロック判定
                                        if (1>chk[0,2] || chk[0,2]>=10) {           //ブロック判定
                                            plh = 0;
                                        }
                                    }
                                    break;
                                case 2:                                         //上下どちらかを向く
                                    if (1>chk[1,0] || chk[1,0]>=10) {               //ブロック判定
                                        if (1>chk[1,2] || chk[1,2]>=10) {           //ブロック判定
                                            plh = 1;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    switch (plh) {                                              //進む方向に移動
                        case 0:
                            ply --;
                            break;
                        case 1:
                            ply ++;
                            break;
                        case 2:
                            plx --;
                            break;
                        case 3:
                            plx ++;
                            break;
                    }
                }
            }
            // These countdowns run once per frame, whatever the speed.
            if (pln==0) {
                if (plm>0) {
                    plm --;                                                 //無敵時間カウントダウン
                }
                if (pld>0) {
                    pld --;
                    if (pld==0) {
                        // The player stays where it was knocked out and, after the 20-frame
                        // knockout from OnTriggerStay2D, gets 40 invincible frames.
                        plm = 40;                                           //やられた時、無敵時間を発生させる
                    }
                }
            }
            else {
                if (plm>0) {
                    plm --;                                                 //無敵時間カウントダウン
                }
                if (pld>0) {
                    pld --;
                    // An enemy respawns at its start point with a random direction and 40
                    // invincible frames.
                    if (pld==0) {                                           //やられた時、復帰位置に戻す
                        plx = plsx;
                        ply = plsy;
                        plh = Random.Range(0,4);
                        plm = 40;
                    }
                }
            }
            
            if (pln==0) {
                // Only the player sets the scroll target, which Game_FieldScrl reads.
                Game_FieldScrl.myx = plx;                                   //フィールドスクロール先位置
                Game_FieldScrl.myy = ply;                                   //フィールドスクロール先位置
            }
            // Field pixels become world units at 0.01 per pixel, offset by the current scroll.
            // Every character uses the same formula, so all of them shift together when the view
            // scrolls.
            transform.position = new Vector3((plx-Game_FieldScrl.scrx-48)*0.01f,(ply-Game_FieldScrl.scry-128)*0.01f,0);     //キャラクター移動
            
            anic = (anic+1) % 10;           //アニメーション用カウンタ
            if (pln==0) {                                                   //キャラクター画像変更
                if (pld<=0) {                                               //生きているとき
                    // Example: plh 3 with anic 7 gives 3*2 + 7/5 = 7.
                    plSR.sprite = Chr[plh*2 + (int)Mathf.Floor(anic/5)];
                }
                else {
                    plSR.sprite = Chr[8];                                   //死んでいるとき
                }
                // While itn is 2 the player stays see-through even when plm is 0.
                if (plm>0 || Game_FinishJudge.itn==2) {
                    plSR.color = new Color(1f,1f,1f,0.5f);                      //無敵時は透明に
                }
                else {
                    plSR.color = new Color(1f,1f,1f,1f);                        //通常は通常表示
                }
            }
            else {
                if (pld<=0) {                                               //生きているとき
                    plSR.sprite = Chr[plh + 9];                         //キャラクター画像変更
                }
                else {
                    plSR.sprite = Chr[13];                              //死んでいるとき
                }
                if (plm>0) {
                    plSR.color = new Color(1f,1f,1f,0.5f);                      //無敵時は透明に
                }
                else {
                    plSR.color = new Color(1f,1f,1f,1f);                        //通常は通常表示
                }
            }                    
        }
    }
    
    /// <summary>
    /// Runs on every frame of overlap; the pld and plm checks stop one contact from costing more
    /// than one life. Only the player's copy acts, because an enemy's call fails the pln test. Both
    /// sides must be active, with pld 0.
    /// </summary>
    void OnTriggerStay2D (Collider2D col) {             //ヒット判定
        if (Game_FinishJudge.gamef==1 && !Game_FinishJudge.pausef && Game_FinishJudge.playwc==0) {  //キャラ解説画面以外
            if (pln==0 && col.gameObject.tag=="Yaranaio" && pld==0 && col.gameObject.GetComponent<Game_PlayerCtrl>().GetDie()==0) {
                // In itn 4 mode an enemy without invincibility is knocked out for 20 frames and
                // respawns in its own Update. The player cannot be hurt in this mode.
                if (Game_FinishJudge.itn==4) {          //逃げるお
                    if (col.gameObject.GetComponent<Game_PlayerCtrl>().GetMtk()==0) {
                        soundM.sePlay(6,0.75f);                     //敵撃破音声
                        col.gameObject.GetComponent<Game_PlayerCtrl>().SetDie(20);                                      //敵を消す
                        Game_FinishJudge.score += 10;                                                                   //スコア
                        bgFJ.DrawScore(Game_FinishJudge.score);                                                         //スコア描画
                    }
                }
                else if (Game_FinishJudge.itn!=2 && plm==0) {           //無敵アイテムモードは例外処理
                    soundM.sePlay(5,0.75f);                     //やられ音声
                    pld = 20;                                                                                   //キャラやられ状態
                    plSR.sprite = Chr[8];                                                                       //画像変更
                    Game_FinishJudge.zanki --;                                                                  //ライフダウン
                    bgFJ.DrawZanki(Game_FinishJudge.zanki);                                                     //ライフ数表示
                }
            }
        }
    }
    
    /// <summary>
    /// Sets every reference and state value that Update uses. x and y are field pixels, normally a
    /// tile centre, and they also become the respawn point.
    /// </summary>
    public void PBorn(int num, int x, int y) {                  //プレイヤー初期処理
        plSR = GetComponent<SpriteRenderer>();
        plpEB = GameObject.Find("PlayerParent").GetComponent<Game_PlayerBorn>();
        bgFJ = GameObject.Find("BGParent_Main").GetComponent<Game_FinishJudge>();
        mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        
        // Uses the same pixel-to-world mapping as Update, so the sprite is in place before its
        // first Update.
        transform.position = new Vector3((x-Game_FieldScrl.scrx-48)*0.01f,(y-Game_FieldScrl.scry-128)*0.01f,0);        //位置設定
        
        int[] spd = {2,4,6,8,10,12,14,16};                  //スピード配列

        pln = num;
        plsx = x;
        plsy = y;
        plx = x;
        ply = y;
        pld = 0;
        plm = 0;
        // The player starts at plh 0 with 4 pixels per frame. An enemy gets a random direction and
        // a speed from loop: loop 3 gives 8, and 7 or more gives 16. SpeedCEnemys and
        // OnTriggerStay2D look for the tags set here.
        if (num==0) {
            plh = 0;
            pls = 4;
            tag = "Yaruo";
            plSR.sprite = Chr[0];
        }
        else {
            plh = Random.Range(0,4);
            pls = (0<=Game_FinishJudge.loop && Game_FinishJudge.loop<7) ? spd[Game_FinishJudge.loop] : spd[7];        //前回よりスピードアップ
            tag = "Yaranaio";
            plSR.sprite = Chr[9];
        }
        anic = 0;
    }
    
    public int GetNum() {
        return pln;
    }
    /// <summary>
    /// Returns field pixels, not world coordinates.
    /// </summary>
    public Vector3 GetPos() {
        return new Vector3(plx, ply, 0);
    }
    public int GetSpd() {
        return pls;
    }
    public int GetDie() {
        return pld;
    }
    public int GetMtk() {
        return plm;
    }
    public void SetNum(int num) {
        pln = num;
    }
    /// <summary>
    /// Fractions are truncated toward zero.
    /// </summary>
    public void SetPos(Vector3 pos) {
        plx = (int)pos.x;
        ply = (int)pos.y;
    }
    public void SetSpd(int speed) {
        pls = speed;
    }
    public void SetDie(int die) {
        pld = die;
    }
    public void SetMtk(int muteki) {
        plm = muteki;
    }
}
