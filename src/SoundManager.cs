/*
 * Plays music and effects by number through two AudioSources added at start-up: one looping for
 * music, one for one-shot effects. Awake creates one clip per NameBGM value and iSeNum effect
 * clips, and an index outside those arrays throws. Mute and volume are read from volume on every
 * play call.
 */
using UnityEngine;

/// <summary>
/// BGMとSEを番号で鳴らすマネージャー（SoundVolumeの音量で鳴らす）
/// </summary>
public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last instance to wake replaces any earlier one.
	/// </summary>
	public static SoundManager Instance;

	/// <summary> BGMの番号 </summary>
	public enum NameBGM {
		Main,
		Monster,
		Opening,
		Story,
		EndStory
	}

	public SoundVolume volume = new SoundVolume();

	/// <summary> SEの数 </summary>
	public int iSeNum = 7;

	private AudioSource bgmSource;
	private AudioSource seSource;
	private AudioClip[] bgmClips;
	private AudioClip[] seClips;

	void Awake() {
		Instance = this;
		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
		seSource = gameObject.AddComponent<AudioSource>();

		bgmClips = new AudioClip[System.Enum.GetValues(typeof(NameBGM)).Length];
		for(int i = 0; i < bgmClips.Length; i++) {
			bgmClips[i] = AudioClip.Create("BGM " + i, 1, 1, 44100, false);
		}
		// The Se constants index this array, so iSeNum must stay above the largest number used.
		seClips = new AudioClip[iSeNum];
		for(int i = 0; i < seClips.Length; i++) {
			seClips[i] = AudioClip.Create("SE " + i, 1, 1, 44100, false);
		}
	}

	public void PlayBGM(int iBgmNo) {
		bgmSource.mute = volume.Mute;
		bgmSource.volume = volume.BGM;
		bgmSource.clip = bgmClips[iBgmNo];
		bgmSource.Play();
	}

	public void PlaySE(int iSeNo) {
		seSource.mute = volume.Mute;
		seSource.PlayOneShot(seClips[iSeNo], volume.SE);
	}
}

/// <summary>
/// PlayBGMに渡すBGMの番号
/// </summary>
public static class Bgm {
	public const int MAINBGM	= (int)SoundManager.NameBGM.Main;
	public const int MONSTERBGM	= (int)SoundManager.NameBGM.Monster;
}

/// <summary>
/// PlaySEに渡すSEの番号（0:アイテムゲット 4:扉が開く 6:鍵穴）
/// </summary>
public static class Se {
	public const int ATTACKSE	= 1;
	public const int MAINSE01	= 2;
	public const int DESTROYSE	= 3;
}
