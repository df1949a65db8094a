/*
 * Plays music and effects through two AudioSources on its object: the first loops BGM and the
 * second plays one-shot SE, and Awake adds any that are missing. Instance returns the object set
 * in Awake, or before that the first one found in the scene. Both play methods ignore out-of-range
 * indices and null clips, and apply the SoundVolume volume and mute settings on each call.
 */
using UnityEngine;

/// <summary>
/// The scene's one sound player: BGM loops on the first AudioSource, SE play once on the second.
/// </summary>
public class SoundManager : MonoBehaviour {

	//BGM番号
	public enum GameBGM {
		BEH,		//通常
		MONSTER,	//敵出現
		STORY,		//ストーリー
	}

	public AudioClip[] BGM;		// BGM
	public AudioClip[] SE;		// SE
	public SoundVolume volume = new SoundVolume();

	private AudioSource asBGM;	// BGM用
	private AudioSource asSE;	// SE用

	private static SoundManager instance;
	public static SoundManager Instance {
		get {
			if(instance == null) {
				instance = FindObjectOfType<SoundManager>();
			}
			return instance;
		}
	}

	void Awake () {
		instance = this;

		//AudioSourceが2つなければ追加
		AudioSource[] asTmp = this.gameObject.GetComponents<AudioSource>();
		asBGM = asTmp.Length > 0 ? asTmp[0] : this.gameObject.AddComponent<AudioSource>();
		asSE = asTmp.Length > 1 ? asTmp[1] : this.gameObject.AddComponent<AudioSource>();
	}

	/* =================================================
	* BGM再生 (同じ曲が鳴っていればそのまま)
	* ================================================= */
	public void PlayBGM(GameBGM bgm) {
		PlayBGM((int)bgm);
	}

	public void PlayBGM(int bgmNo) {
		if(BGM == null || bgmNo < 0 || bgmNo >= BGM.Length || BGM[bgmNo] == null) {
			return;
		}
		// Asking for the clip already playing keeps it going instead of restarting it.
		if(asBGM.clip == BGM[bgmNo] && asBGM.isPlaying) {
			return;
		}
		asBGM.Stop();
		asBGM.clip = BGM[bgmNo];
		asBGM.loop = true;
		asBGM.volume = volume.BGM;
		asBGM.mute = volume.Mute;
		asBGM.Play();
	}

	/* =================================================
	* SE再生 (1回)
	* ================================================= */
	public void PlaySE(int seNo) {
		if(SE == null || seNo < 0 || seNo >= SE.Length || SE[seNo] == null) {
			return;
		}
		asSE.mute = volume.Mute;
		asSE.PlayOneShot(SE[seNo], volume.SE);
	}
}
