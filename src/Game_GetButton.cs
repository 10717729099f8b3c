/*
 * Turns taps on on-screen buttons, or the Arrow_X, Arrow_Y and Pause inputs, into one shared table
 * of five buttons that other scripts read through the static btn array. Each Update first builds
 * this frame's raw pressed state. It then compares that state with the one kept from the previous
 * frame to get held, just-pressed and just-released flags. Columns are 0 up, 1 down, 2 left, 3
 * right and 4 pause, and both input kinds fill them in that order.
 */
using UnityEngine;

public class Game_GetButton : MonoBehaviour {
    
    /// <summary>
    /// Only this component's Update writes it, so the values are one frame's snapshot; another
    /// script's Update sees this frame's or the previous frame's values depending on script
    /// execution order.
    /// </summary>
    public static bool[,] btn = new bool[3,5];                          //押されているボタンをbool配列で指定
                                                                        //btn[0,n]は押している間trueになる
                                                                        //btn[1,n]は押したら一度だけtrueになる
                                                                        //btn[2,n]は離したら一度だけtrueになる
    
    private bool itsf;                                                  //タッチ入力フラグ…タッチ入力端末ならtrue
    /// <summary>
    /// Raw state for the current frame only; it is rebuilt on every Update.
    /// </summary>
    private bool[] itsbtnf = new bool[5];                               //ボタンチェック用…押してたらtrue
    /// <summary>
    /// Raw state from the previous frame; comparing it with itsbtnf gives rows 1 and 2 of btn.
    /// </summary>
    private bool[] itsbtno = new bool[5];                               //ボタンチェック用…btnフラグ立て
    
    private int itc;                                                    //タッチ入力している指の本数
    private float itx;                                                  //タッチ入力位置(x)
    private float ity;                                                  //タッチ入力位置(y)
    
    /// <summary>
    /// Needs at least five entries, one per button in column order. A tap counts only when the
    /// collider is on layer ckLM[k] and also carries that button's tag.
    /// </summary>
    public LayerMask[] ckLM;                                            //レイヤーマスク
    private Vector2 tp;                                                 //タップ位置
    private Collider2D col;                                             //コライダー取得用
    
    void Start () {
        // Read once, so the input mode stays fixed for this component's lifetime.
        itsf = Input.touchSupported;
    }
    
    void Update () {
        if (itsf) {            //タッチ入力
            // Cleared every frame, so a button counts as pressed only while some finger is on it
            // now.
            for (int i=0 ; i<5 ; i++) {
                itsbtnf[i] = false;
            }
            itc = Input.touchCount;
            // Any finger over a button presses it, and several fingers on one button still give a
            // single true.
            for (int i=0 ; i<itc ; i++) {
                itx = Input.touches[i].position.x;
                ity = Input.touches[i].position.y;
                // Screen pixels become world space; assigning to a Vector2 drops z, and
                // OverlapPoint then looks for a 2D collider under that point.
                tp = Camera.main.ScreenToWorldPoint(new Vector3(itx,ity,0));
                
                col = Physics2D.OverlapPoint(tp, ckLM[0]);                  //矢印キー上
                if (col!=null && col.gameObject.tag=="Button_ArrowUp") {
                    itsbtnf[0] = true;
                }
                col = Physics2D.OverlapPoint(tp, ckLM[1]);                  //矢印キー下
                if (col!=null && col.gameObject.tag=="Button_ArrowDown") {
                    itsbtnf[1] = true;
                }
                col = Physics2D.OverlapPoint(tp, ckLM[2]);                  //矢印キー左
                if (col!=null && col.gameObject.tag=="Button_ArrowLeft") {
                    itsbtnf[2] = true;
                }
                col = Physics2D.OverlapPoint(tp, ckLM[3]);                  //矢印キー右
                if (col!=null && col.gameObject.tag=="Button_ArrowRight") {
                    itsbtnf[3] = true;
                }
                col = Physics2D.OverlapPoint(tp, ckLM[4]);                  //ポーズボタン
                if (col!=null && col.gameObject.tag=="Button_Pause") {
                    itsbtnf[4] = true;
                }
            }
        }
        else {          //タッチ入力以外
            // Up and down come from one axis, so they cannot both be true in the same frame; the
            // same holds for left and right.
            itsbtnf[0] = (Input.GetAxisRaw("Arrow_Y")>0);
            itsbtnf[1] = (Input.GetAxisRaw("Arrow_Y")<0);
            itsbtnf[2] = (Input.GetAxisRaw("Arrow_X")<0);
            itsbtnf[3] = (Input.GetAxisRaw("Arrow_X")>0);
            itsbtnf[4] = Input.GetButton("Pause");
        }
        
        // Edge detection, repeated for all five buttons. While a button is held, row 1 is true
        // only while itsbtno is still false; after release, row 2 is true only while itsbtno is
        // still true. Example: a button held on frames 1 to 3 gives row 1 true on frame 1 only and
        // row 2 true on frame 4 only.
        if (itsbtnf[0]) {
            btn[0,0] = true;
            btn[1,0] = !itsbtno[0];
            btn[2,0] = false;
            itsbtno[0] = true;
        }
        else {
            btn[0,0] = false;
            btn[1,0] = false;
            btn[2,0] = itsbtno[0];
            itsbtno[0] = false;
        }
        if (itsbtnf[1]) {
            btn[0,1] = true;
            btn[1,1] = !itsbtno[1];
            btn[2,1] = false;
            itsbtno[1] = true;
        }
        else {
            btn[0,1] = false;
            btn[1,1] = false;
            btn[2,1] = itsbtno[1];
            itsbtno[1] = false;
        }
        if (itsbtnf[2]) {
            btn[0,2] = true;
            btn[1,2] = !itsbtno[2];
            btn[2,2] = false;
            itsbtno[2] = true;
        }
        else {
            btn[0,2] = false;
            btn[1,2] = false;
            btn[2,2] = itsbtno[2];
            itsbtno[2] = false;
        }
        if (itsbtnf[3]) {
            btn[0,3] = true;
            btn[1,3] = !itsbtno[3];
            btn[2,3] = false;
            itsbtno[3] = true;
        }
        else {
            btn[0,3] = false;
            btn[1,3] = false;
            btn[2,3] = itsbtno[3];
            itsbtno[3] = false;
        }
        if (itsbtnf[4]) {
            btn[0,4] = true;
            btn[1,4] = !itsbtno[4];
            btn[2,4] = false;
            itsbtno[4] = true;
        }
        else {
            btn[0,4] = false;
            btn[1,4] = false;
            btn[2,4] = itsbtno[4];
            itsbtno[4] = false;
        }
    }
}
