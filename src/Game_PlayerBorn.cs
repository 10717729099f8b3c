/*
 * Spawns characters from a prefab as children of this object, then removes them or sets their
 * speeds by walking those children. Every character is found by its parent, and the tag set in
 * PBorn tells the player apart from enemies.
 */
using UnityEngine;

public class Game_PlayerBorn : MonoBehaviour {
    
    public void EnemyBorn(int num, int x, int y) {
        // Loads the prefab again on each call. Making the new object a child is how DestroyEnemys
        // and SpeedCEnemys find it.
        GameObject myGameO = Resources.Load("Prefabs/Player") as GameObject;
        GameObject instM_GameO = (GameObject)Instantiate(myGameO);          //プレイヤースプライトを生成
        instM_GameO.transform.parent = transform;
        // Called right after Instantiate so the references and speed that Update uses are set
        // first. num 0 makes the player; any other value makes an enemy.
        instM_GameO.GetComponent<Game_PlayerCtrl>().PBorn(num, x, y);       //プレイヤー初期処理
    }

    public void DestroyEnemys() {                                           //敵プレイヤーを全滅させる
        int a;
        // Destroy takes effect at the end of the frame, so childCount does not shrink while this
        // loop runs. The player child is removed too.
        for (a=0 ; a<transform.childCount ; a++) {                          //すべての子オブジェクトを削除
            Destroy(transform.GetChild(a).gameObject);
        }
    }

    public void SpeedCEnemys(bool dashf) {                                  //敵プレイヤーのスピードを変更する
        int a;                                              //フラグの状況により相手がやるおの時にはスピード倍化
        int[] spd = {2,4,6,8,10,12,14,16};                  //スピード配列
        // loop 0 to 6 picks an entry by index, so loop 2 gives 6. Any other value gives 16.
        int b = (0<=Game_FinishJudge.loop && Game_FinishJudge.loop<7) ? spd[Game_FinishJudge.loop] : spd[7];   //範囲外は最高速
        for (a=0 ; a<transform.childCount ; a++) {
            if (dashf) {
                // The Yaruo-tagged child is the player; every other child is handled as an enemy.
                if (transform.GetChild(a).gameObject.tag=="Yaruo") {
                    transform.GetChild(a).gameObject.GetComponent<Game_PlayerCtrl>().SetSpd(8); //やるお時、スピードを２倍に
                }
                else {
                    transform.GetChild(a).gameObject.GetComponent<Game_PlayerCtrl>().SetSpd(1); //相手は減速
                }
            }
            else {
                if (transform.GetChild(a).gameObject.tag=="Yaruo") {
                    transform.GetChild(a).gameObject.GetComponent<Game_PlayerCtrl>().SetSpd(4); //デフォのスピードに戻す
                }
                else {
                    transform.GetChild(a).gameObject.GetComponent<Game_PlayerCtrl>().SetSpd(b);
                }
            }
        }
    }
}
