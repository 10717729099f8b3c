/*
 * 画面全体を覆うフェード用スプライト。最初は黒で、isFadeIn の間は透明へ、isFadeOut の間は黒へ
 * 変わり、変わり終えたらそのフラグを下ろす。
 */
using UnityEngine;

public class FadeChange : MonoBehaviour {
	/// <summary>
	/// Static, so any script can start a fade by setting one. If both are set, the fade-in runs to
	/// its end first, and only then does the fade-out begin.
	/// </summary>
	public static bool	isFadeIn;	//フェードイン中フラグ */
	public static bool	isFadeOut;	//フェードアウト中フラグ */
	private float	alpha = 1.0f;	//黒の濃さ/最初は真っ黒 */
	private SpriteRenderer	fadeSR;	//フェード用スプライト格納用 */

	void Awake () {
		fadeSR = GetComponent<SpriteRenderer> ();
		fadeSR.color = new Color (0.0f, 0.0f, 0.0f, alpha);
	}

	void Update () {
		//20カウントで変わり終える */
		if (isFadeIn) {
			alpha -= 0.05f;
			if (alpha <= 0.0f) {
				alpha = 0.0f;
				isFadeIn = false;
			}
		} else if (isFadeOut) {
			alpha += 0.05f;
			if (alpha >= 1.0f) {
				alpha = 1.0f;
				isFadeOut = false;
			}
		}
		fadeSR.color = new Color (0.0f, 0.0f, 0.0f, alpha);
	}
}
