/*
 * Prepares the submit form by fetching the ranking and showing the score as six digits, so 1234
 * shows as 001234. When NSend is called, it sends the typed name with that score once.
 */
using UnityEngine;
using UnityEngine.UI;              	//UI関係のコードとして取り込む */

public class Submit_NameSend : MonoBehaviour {
	private bool		submitf;		//二重送信してしまうのを防ぐスイッチ */
	private	string		sendName;		//名前送信用格納 */
	private InputField	nameIF;		//InputField格納用 */
	private Text		yscoreT;	//Text格納用/YourScore */
	private QuickRanking	rankQR;	//QuickRanking格納用 */

	void Start () {
		//InputField格納配列取得 */
		nameIF = GameObject.Find ("NameSpace").GetComponent<InputField>();
		//Text格納用の取得 */
		yscoreT = GameObject.Find ("YourScore").GetComponent<Text>();
		//QuickRanking格納用の取得 */
		rankQR = GameObject.Find ("QuickRanking").GetComponent<QuickRanking>();
		//予めランキング受信しておく */
		rankQR.FetchRanking (null);
		//スコアをいったん反映する */
		yscoreT.text = "あなたのスコア : " + Game_FinishJudge.score.ToString("D6");
		submitf = false;	//二重送信禁止 */
	}
	//送信ボタン押下時の処理 */
	public void NSend () {
		// submitf is never cleared in this class, so later calls in the same scene send nothing.
		if ( !submitf ) {
			submitf = true;		//スイッチをONにする */
			//入力された名前を取得 */
			sendName = nameIF.text;
			//保存処理を行う */
			rankQR.SaveRanking(sendName, Game_FinishJudge.score, null);
		}
	}		
}
