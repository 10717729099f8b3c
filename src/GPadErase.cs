/*
 * Hides this sprite when the device reports no touch support.
 */
using UnityEngine;

public class GPadErase : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//タッチパッドが未対応の場合非表示
		if(!Input.touchSupported){
			GetComponent<SpriteRenderer> ().enabled = false;
		}
	}
}
