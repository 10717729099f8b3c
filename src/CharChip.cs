/*
 * Swaps this chip's sprite for the one named font_ followed by the index, searching every sprite
 * under Resources Images.
 */
using UnityEngine;

public class CharChip : MonoBehaviour {

	//文字データの切り替え
	public void SetChar(int idx) {
		string name = "font_" + idx;
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		Sprite[] img = Resources.LoadAll<Sprite>("Images/");
		Sprite sp = System.Array.Find(img, sprite => sprite.name.Equals(name));
		sr.sprite = sp;
	}
}
