/*
 * Holds a serializable mute flag and volume levels for BGM, voice and SE. Both the field defaults
 * and Init set every level to 1.0, and Init also clears Mute.
 */
using UnityEngine;

[System.Serializable ()]
public class SoundVolume
{
	public bool Mute ;
	public float BGM = 1.0f;			//BGM
	public float Voice = 1.0f;		//ボイス
	public float SE	= 1.0f;			//SE

	//=========================================================
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	//=========================================================
	public SoundVolume()
	{
	}

	//=========================================================
	/// <summary>
	/// 初期化.
	/// </summary>
	//=========================================================
	public void Init()
	{
		this.BGM = 1.0f;
		this.Voice = 1.0f;
		this.SE = 1.0f;
		this.Mute = false ;
	}
}
