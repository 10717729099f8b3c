/*
 * Swaps this chip's sprite for the one named game_backg_ followed by the index, searching every
 * sprite under Resources Images.
 */
using UnityEngine;

public class BGChip : MonoBehaviour {

	//画像データの切り替え
	public void SetChip(int idx) {
		string name = "game_backg_"+idx;
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		Sprite[] img = Resources.LoadAll<Sprite>("Images/");
		Sprite sp = System.Array.Find(img, sprite => sprite.name.Equals(name));
		sr.sprite = sp;
	}
}
