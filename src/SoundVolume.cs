using UnityEngine;

/// <summary>
/// Sound volume.
/// </summary>
[System.Serializable]
public class SoundVolume
{
	public float BGM = 1f;			// サウンド音量
	public float Voice = 1f;			// ボイス音量
	public float SE = 1f;				// エフェクト音量
	public bool Mute = false;		// ミュート

	/// <summary>
	/// Restores the defaults: full volume on all three channels and mute off.
	/// </summary>
	public void Init()
	{
		this.BGM = 1f;
		this.Voice = 1f;
		this.SE = 1f;
		this.Mute = false;
	}
	
}
