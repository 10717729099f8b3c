/*
 * Draws a string as a row of font sprites, with one child chip per character placed 8 hundredths
 * of a unit apart. Each character's position in the decode table becomes its sprite number.
 * Existing children are reused in order, and only missing ones are created. ClrText destroys them
 * all.
 */
using UnityEngine;

//文字列の処理
public class CharParent : MonoBehaviour {
	//このデコード文字列の文字配置が画像と一致しなければ正常に文字表示されません
	static string _decode = " !\"#$%&\'()*+,-./0123456789:;<=>?"
		+ "@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`"
		+ "｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺ"
		+ "ｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖ"
		+ "ﾗﾘﾙﾚﾛﾜﾝﾞﾟ";

	public void SetText(string text,float tr,float tg,float tb) {
		Color ncol;
		int pos = 0;
		foreach(var ch in text) {
			//文字を画面に表示
			GameObject wchip = null;
			if (pos < transform.childCount) {
				wchip = transform.GetChild(pos).gameObject;
			} else {
				GameObject prefab = Resources.Load("Prefabs/CharChip") as GameObject;
				Vector3 position = new Vector3(pos * 0.01f * 8.0f, 0f, 0f);
				wchip = Object.Instantiate(prefab) as GameObject;
				wchip.transform.parent = transform;//親オブジェクトの登録
				wchip.transform.localPosition = position;
				wchip.transform.localScale = new Vector3 (0.01f, 0.01f, 0.01f);
			}
			// A character absent from the table gives -1, so no sprite named font_-1 is found and
			// that chip shows nothing.
			int idx = _decode.IndexOf(ch);
			CharChip cc = wchip.GetComponent< CharChip >();
			cc.SetChar(idx);
			//文字の表示のカラーを設定
			ncol = new Color (tr, tg, tb, 1);
			wchip.GetComponent<SpriteRenderer>().color = ncol;
			pos ++;
		}
	}
	//文字を全て消す
	public void ClrText(){
		foreach(Transform wcld in gameObject.transform){
			Destroy(wcld.gameObject);
		}
	}
}
