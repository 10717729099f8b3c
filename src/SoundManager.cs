/*
 * Wraps two AudioSources. One holds a single BGM clip chosen by index, with looping set per track;
 * the other overlays effect clips with PlayOneShot, so several can sound at once.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public	AudioSource		bgmSource;			//BGM再生用 */
	public	AudioSource		seSource;			//SE再生用 */
	public	AudioClip[]		bgmtrack = new AudioClip[18];	//BGM格納用の配列を格納するインスペクター上の変数 */
	public	AudioClip[]		setrack = new AudioClip[9];		//SE格納用の配列を格納するインスペクター上の変数 */
	/// <summary>
	/// Indexed in step with bgmtrack, so entry n decides whether BGM n loops; here indices 1 and 15
	/// play once.
	/// </summary>
	public	bool[]		bgmloopf = {			//BGMがループする場合は、falseからtrueへ */
		true,
		false,
		true,
		true,
		true,
		true,
		true,
		true,
		true,
		true,
		true,
		true,
		true,
		true,
		true,
		false,
		true,
		true
	};
	// Use this for initialization
	void Start () {
	}
	// BGM演奏関数 */
	public void bgmPlay ( int track, float vol ) {
		// A track outside the bounds of bgmtrack or bgmloopf throws an index-out-of-range
		// exception.
		bgmSource.clip = bgmtrack [ track ];
		bgmSource.volume = vol;
		bgmSource.loop = bgmloopf [ track ];
		bgmSource.Play();
	}
	// BGM再生中音量調整関数 */
	public void bgmVolC ( float vol ) {
		bgmSource.volume = vol;
	}
	// BGM演奏停止関数 */
	public void bgmStop () {
		bgmSource.Stop ();
	}
	// BGM演奏中かどうか確認する関数 */
	public bool bgmCheck () {
		return bgmSource.isPlaying;
	}
	// 効果音演奏関数 */
	public void sePlay ( int track, float vol ) {
		seSource.PlayOneShot ( setrack [ track ], vol );
	}
}
