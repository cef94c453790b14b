/*
 * Plays background music on one persistent AudioSource, chosen by ID and scaled by a base volume
 * times a per-ID adjustment. Static fields hold the object, the current ID, the clip and
 * adjustment lists indexed by (int)ID, and the fade state. Init must run first, and it empties
 * both lists. Fades run in Update as a state machine: mode 1 fades out over the first half of the
 * fade time and then switches or stops the clip, mode 2 fades in over the second half, and mode 0
 * is idle.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class BGM : MonoBehaviour
    {
    //ID
    public enum ID
        {
        Null = -1
        ,Main//0
        ,CarRun
        }

	/// <summary>
	/// ID set by _Play; Stop returns it to Null.
	/// </summary>
	static BGM.ID playId = BGM.ID.Null;
	static ArrayList ajustVolume = new ArrayList();



	static GameObject go = null;
	static BGM own = null;
	
	static ArrayList soundList = new ArrayList();
	
	/// <summary>
	/// When false, clips are assigned but not started; SetPlaySwitch toggles it.
	/// </summary>
	static bool playSwitch = true;
	static float baseVolume = 0.5f;
	


	void Awake ()
	{
		DontDestroyOnLoad( this );
	}
	

	static int fadeMode = 0;
	static BGM.ID fadePlayId = ID.Null;
	static float fadeTime = 0.0f;
	static float fadeTimer = 0.0f;
	static float fadeVolumeRatio = 0.0f;
	
	static float fadeVolumeMin = 0.0f;
	static float fadeVolumeMaxOut = 1.0f;
	static float fadeVolumeMaxIn = 1.0f;
	
	void Update ()
	{
		if ( fadeMode > 0 ) {
			fadeTimer += Time.deltaTime;
			
			if ( fadeMode == 1 ) {
				// Example: with a 2 s fade, a timer of 0.5 s gives ratio 0.5, so the volume sits
				// halfway between the outgoing level and fadeVolumeMin.
				if ( fadeTimer < fadeTime/2.0f ) {
					fadeVolumeRatio = fadeTimer / (fadeTime/2.0f);
					audio.volume = Mathf.Lerp( fadeVolumeMaxOut, fadeVolumeMin, fadeVolumeRatio );
				} else {
					if ( fadeTimer < fadeTime ) {
						fadeVolumeRatio = (fadeTimer-(fadeTime/2.0f)) / (fadeTime/2.0f);
						audio.volume = Mathf.Lerp( fadeVolumeMin, fadeVolumeMaxIn, fadeVolumeRatio );
					}
					if ( fadePlayId != ID.Null ) {
						// fadePlayId is cleared before _Play, because _Play ignores an ID equal to
						// the pending fade target.
						ID id = fadePlayId;
						fadePlayId = ID.Null;
						_Play( id );
					} else {
						fadePlayId = ID.Null;
						Stop();
					}
					// The switch happens once, on the first frame past half time; mode 2 then
					// fades in.
					fadeMode = 2;
				}
			}
			else if ( fadeMode == 2 ) {
				if ( fadeTimer < fadeTime ) {
					fadeVolumeRatio = (fadeTimer-(fadeTime/2.0f)) / (fadeTime/2.0f);
					audio.volume = Mathf.Lerp( fadeVolumeMin, fadeVolumeMaxIn, fadeVolumeRatio );
				} else {
					// At the end the volume lands exactly on the target level.
					audio.volume = fadeVolumeMaxIn;
					fadeMode = 0;
				}
			}
		}
	}
	
	void StartFade ( ID id, float time )
	{
		fadeMode = 1;
		fadePlayId = id;
		fadeTime = time;
		if ( IsPlaying() ) {
			fadeTimer = 0.0f;
		} else {
			// With nothing playing, the timer starts at the midpoint, so the fade-out half is
			// skipped and the new clip switches in on the next Update.
			fadeTimer = time/2.0f;
		}
		if ( playId != ID.Null ) {
			// Both levels are read from the adjustment list here, so each ID used needs an entry
			// at its index.
			fadeVolumeMaxOut = baseVolume * (float)ajustVolume[ (int)playId ];
		}
		if ( id != ID.Null ) {
			fadeVolumeMaxIn = baseVolume * (float)ajustVolume[ (int)id ];
		}
	}
	public static bool IsFade ()
	{
		return ( fadeMode != 0 );
	}
	public static BGM.ID GetFadePlayId ()
	{
		return fadePlayId;
	}

	// ゲームオブジェクト作成
	public static void Init ()
	{
		if ( go != null ) {
			return;
		}
		go = (GameObject)GameObject.Instantiate( Resources.Load("Prefabs/BGM") );
		own = go.GetComponent<BGM>();
        SetVolume(baseVolume);
		soundList.Clear();
		ajustVolume.Clear();
		fadeMode = 0;
		fadePlayId = BGM.ID.Null;
	}
	
	// ゲームオブジェクト削除
	public static void Destroy ()
	{
		if ( go != null ) {
			GameObject.Destroy( go );
			go = null;
		}
		
		int n;
		for ( n = 0; n < soundList.Count; n++ ) {
			soundList[n] = null;
		}
		soundList.Clear();
	}
	
	// 再生中のID取得
	public static BGM.ID GetPlayId ()
	{
		return playId;
	}
	
	// ループ設定
	public static void SetLoop ( bool isLoop )
	{
		if ( go != null && go.audio != null ) {
			go.audio.loop = isLoop;
		}
	}
	// ループ状態取得
	public static bool IsLoop ()
	{
		if ( go != null && go.audio != null ) {
			return go.audio.loop;
		}
		return false;
	}

	// 再生
	public static void _Play ( BGM.ID id )
	{
		// A Null ID stops playback; a clip already assigned, or one that is the target of a
		// pending fade, is left alone.
		if ( id == BGM.ID.Null ) {
			Stop();
			return;
		}
		if ( go != null && go.audio != null ) {
			if ( id != ID.Null ) {
				AudioClip clip = (AudioClip)soundList[ (int)id ];
				if ( clip != null && go.audio.clip != clip ) {
					if(!(fadePlayId == id && id != ID.Null)){
						playId = id;
						go.audio.clip = clip;
						go.audio.loop = true;
						if ( playSwitch ) {
							go.audio.Play();
						}
					}
				}
			}
		}
	}
	public static void Play ( BGM.ID id )
	{
		_Play( id );
		_SetVolume();
	}
	// 再生 ( ﾌｪｰﾄﾞ有り  time[秒] ﾌｪｰﾄﾞｲﾝ＋ﾌｪｰﾄﾞｱｳﾄ )
	public static void PlayWithFade ( BGM.ID id, float time )
	{
		if ( go != null && go.audio != null ) {
			if ( id == BGM.ID.Null ) {
				own.StartFade( id, time );
			} else {
				AudioClip clip = (AudioClip)soundList[ (int)id ];
				if ( clip != null && go.audio.clip != clip ) {
					// A fade starts only for a new ID or when nothing is playing, and not when
					// this ID is already the fade target.
					if ( playId != id || !IsPlaying() ) {
						if ( !(fadePlayId == id && id != ID.Null) ) {
							own.StartFade( id, time );
						}
					}
				}
			}
		}
	}
	
	// リプレイ
	public static void Replay ()
	{
		if ( go != null && go.audio != null && playSwitch ) {
			go.audio.Play();
		}
	}
	
	// 停止
	public static void Stop ()
	{
		if ( go != null && go.audio != null ) {
			// Unlike StopNoClipNull, this also clears the clip and playId, so Replay has nothing
			// left to restart.
			playId = BGM.ID.Null;
			go.audio.Stop();
			go.audio.clip = null;
		}
	}
	
	private static void StopNoClipNull ()
	{
		if ( go != null && go.audio != null ) {
			go.audio.Stop();
		}
	}
	// 停止 ( ﾌｪｰﾄﾞ有り time[秒] )
	public static void StopWithFade ( float time )
	{
		if ( go != null && go.audio != null ) {
			own.StartFade( BGM.ID.Null, time );
		}
	}
	
	// 再生中か
	public static bool IsPlaying ()
	{
		if ( go != null && go.audio != null ) {
			return go.audio.isPlaying;
		}
		return false;
	}
	
	// 内部で呼び出してる
	static void _SetVolume ()
	{
		// Example: a base of 0.5 with an adjustment of 0.8 gives 0.4; with nothing playing, the
		// base volume is used alone.
		if ( (playId != BGM.ID.Null) && IsPlaying() ) {
			own.audio.volume = baseVolume * (float)ajustVolume[ (int)playId ];
		} else {
			own.audio.volume = baseVolume;
		}
	}
	// 音量調整
	public static void SetVolume ( float volume )
	{
		baseVolume = volume;
		_SetVolume();
	}
	
	// 音量取得
	public static float GetVolume ()
	{
		return baseVolume;
	}
	
	// 再生スイッチ 動作中なら停止する
	public static void SetPlaySwitch ( bool flag )
	{
		playSwitch = flag;
		// 停止確認
		if ( playSwitch ) {
			if ( !IsPlaying() ) {
				Replay();
			}
		} else {
			if ( IsPlaying() ) {
				StopNoClipNull();
			}
		}
	}
	// 再生スイッチ
	public static bool IsPlaySwitch ()
	{
		return playSwitch;
	}
}
