/*
 * Loads a stage from CSV resources into static arrays that the character and scroll scripts share,
 * then rebuilds the background, camera start and characters from them. MapInit is the entry point
 * and calls MapLoad first. The arrays keep row 0 at the bottom, so each file row is flipped on
 * load.
 */
using UnityEngine;

public class Game_StageInit : MonoBehaviour {
    public static int fldw;                         //ステージ配列横ますのサイズ
    public static int fldh;                         //ステージ配列縦ますのサイズ
    public static int fldplc;                       //プレイヤー数
    public static int flditc;                       //アイテム数
    /// <summary>
    /// Row-major, indexed as row*fldw+column; fldw*fldh must fit in 16383 cells. fldpl and fldit
    /// hold at most 16 entries each.
    /// </summary>
    public static int[] fld = new int[16383];       //ステージ配列
    public static int[,] fldpl = new int[16,2];     //プレイヤー開始位置
    public static int[,] fldit = new int[16,2];     //アイテム配置位置

    private BGParent mainBGP;                           //表示用
    private Game_PlayerBorn playerB;                    //プレーヤー生成用
    private SoundManager soundM;                        //BGM変更用
    private CSVReader csvCB = new CSVReader();          //CSVファイル読み込みクラス呼び出し
    
    /// <summary>
    /// Objects are looked up by name, so BGParent_Main, PlayerParent and SoundManager must exist
    /// when this component wakes.
    /// </summary>
    void Awake () {
        mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
        playerB = GameObject.Find("PlayerParent").GetComponent<Game_PlayerBorn>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
    }
    
    public void MapInit (int stage) {       //ステージ初期化処理
        MapLoad(stage);                                                             //ステージ配列の読み込み
        // Old characters are removed only at the end of the frame, so they exist alongside the new
        // ones spawned below until then.
        playerB.DestroyEnemys();                                                    //敵プレイヤーもろもろを全滅
        Game_FieldScrl.scrx = 0;                                                    //前回スクロール位置を0
        Game_FieldScrl.scry = 0;
        mainBGP.ChangeScr(fldw, fldh);                                              //BG配列のリサイズ表示
        int i, j;
        for(i=0; i<fldh; i++){                                                      //ステージ配列をBG配列に移転
            for(j=0; j<fldw; j++){
                mainBGP.SetChip(j,i,fld[i*fldw+j],1,1,1);
            }
        }
        mainBGP.PrioBG(180);                                                        //BG位置調整
        // The scroll target is set to the first character's tile centre before BGScr, so the view
        // opens on the player.
        Game_FieldScrl.myx = fldpl[0,0]*16+8;
        Game_FieldScrl.myy = fldpl[0,1]*16+8;
        GameObject.Find("BGParent_Main").GetComponent<Game_FieldScrl>().BGScr();    //BG位置調整
        // Entry 0 of the character file is the player and all later entries are enemies; tile x
        // becomes pixel x*16+8.
        for (i=0 ; i<fldplc ; i++) {
            if (i == 0) {
                playerB.EnemyBorn(0, fldpl[i,0]*16+8, fldpl[i,1]*16+8);             //やるお生成
            }
            else {
                playerB.EnemyBorn(1, fldpl[i,0]*16+8, fldpl[i,1]*16+8);             //敵プレイヤー生成
            }
        }
        Game_FinishJudge.misoc = 0;                                                 //ドット数を0
        // Codes 10 and 11 are the dots to be eaten. The time limit is 15 per dot, so 120 dots give
        // 1800.
        for (i=0 ; i<fldw*fldh ; i++) {
            if (fld[i]==10 || fld[i]==11) {
                Game_FinishJudge.misoc ++;                                          //ステージ配列のドット数を計算
            }
        }
        Game_FinishJudge.timer = Game_FinishJudge.misoc*15;                         //残り時間調整
        Game_FinishJudge.itn = 0;                                                   //アイテム番号を０
        Game_FinishJudge.itt = 0;                                                   //アイテム効果を０
        soundM.bgmPlay(1, 0.5f);                                                    //ステージBGMに戻す
    }
    
    public void MapLoad(int stage) {
        int i;
        int j;
        // D2 pads to two digits, so stage 0 reads Stages/f01 and stage 9 reads Stages/f10.
        csvCB.CSVRead("Stages/f"+(stage+1).ToString("D2"));     //ステージファイル
        // Row 0 is a header with the width in column 1 and the height in column 2.
        fldw = int.Parse(csvCB.csvDatas[0][1]);
        fldh = int.Parse(csvCB.csvDatas[0][2]);
        for (i=0 ; i<fldh ; i++) {
            for (j=0 ; j<fldw ; j++) {              //ステージ配列に移転
                // Tile values sit in every third column, starting at column 1. File row i goes to
                // array row fldh-1-i, so with fldh 20 the first data row becomes row 19.
                fld[(fldh-1-i)*fldw + j] = int.Parse(csvCB.csvDatas[i+1][j*3+1]);
            }
        }
        csvCB.CSVRead("Stages/c"+(stage+1).ToString("D2"));     //キャラ位置ファイル
        // One line per character, x then y, with y flipped the same way as the tiles.
        fldplc = csvCB.csvDatas.Count;
        for (i=0 ; i<fldplc ; i++) {            //プレイヤー移動位置に移転
            fldpl[i,0] = int.Parse(csvCB.csvDatas[i][0]);
            fldpl[i,1] = fldh-1-int.Parse(csvCB.csvDatas[i][1]);
        }
        csvCB.CSVRead("Stages/i"+(stage+1).ToString("D2"));     //アイテム位置ファイル
        // Items use the same layout; Game_PlayerCtrl clears all of these cells when any item is
        // taken.
        flditc = csvCB.csvDatas.Count;
        for (i=0 ; i<flditc ; i++) {            //アイテム位置に移転
            fldit[i,0] = int.Parse(csvCB.csvDatas[i][0]);
            fldit[i,1] = fldh-1-int.Parse(csvCB.csvDatas[i][1]);
        }
    }
}
