using UnityEngine;
using System.Collections;

/**
 * SEクラス
 */
[RequireComponent(typeof(AudioSource))]
public class SE : MonoBehaviour
{
	/**
	 * 再生しているSE
	 */
	private static ID playId = ID.Null;

	/**
	 * 系統毎の音量調整
	 */
	private static ArrayList ajustVolume = new ArrayList();

	/**
	 * ゲームオブジェクト
	 */
	private static GameObject go = null;
	
	/**
	 * 自身
	 */
	private static SE own = null;
	
	/**
	 * 再生するSE
	 */
	private static ArrayList soundList = new ArrayList();

	/**
	 * 再生スイッチ
	 */
	private static bool playSwitch = true;

	/**
	 * 基準となる音量
	 * @note ユーザーが設定できる音量
	 */
	private static float baseVolume = 1.0f;

	/**
	 * 初期化
	 */
	private void Awake()
	{
		// Keeps the SE object across scene loads, so Init's "go != null" check stays valid after a
		// scene change.
		DontDestroyOnLoad(this);
	}
	
	/**
	 * 初期化
	 */
	public static void Init()
	{
		//--------------------------
		// 初期化済み
		//---------------------------
		if (go != null)
		{
			return;
		}
		
		// The Prefabs/SE resource must carry an SE component, because own is read from it right
		// after and used by _SetVolume.
		go = (GameObject)Instantiate(Resources.Load("Prefabs/SE"));
		
		own = go.GetComponent<SE>();

		// This runs after own is assigned, because _SetVolume writes to own.audio.
		SetVolume(baseVolume);

		// soundList and ajustVolume are indexed by (int)ID. Each ID that is played needs an
		// AudioClip (or null) and a float at its index, or the index or the unboxing cast fails.
		// No clip is registered for any ID, so each gets null, which plays nothing, and volume 1.
		soundList.Clear();

		ajustVolume.Clear();				

		foreach (ID id in System.Enum.GetValues(typeof(ID)))
		{
			if (id != ID.Null)
			{
				soundList.Add(null);
				ajustVolume.Add(1.0f);
			}
		}
	}

	/**
	 * 破棄
	 */
	public static void Destroy()
	{
		if (go != null)
		{
			Destroy(go);
			
			go = null;
		}

		for (int i = 0; i < soundList.Count; i++)
		{
			soundList[i] = null;
		}

		soundList.Clear();
	}

	/**
	 * 再生しているSEを返す
	 */
	public static ID GetPlayId()
	{
		return playId;
	}

	/**
	 * 音を再生する。
	 */
	public static void _Play(ID id)
	{
		// ID.Null (-1) is rejected here before it is used as a list index.
		if ((go != null) && (go.audio != null) && (id != ID.Null))
		{
			AudioClip clip = (AudioClip)soundList[(int)id];
			
			if (clip != null)
			{
				playId = id;

				// The source volume carries the base volume and the adjustment, as _SetVolume sets it
				// while a sound plays, so the one-shot is not scaled again.
				go.audio.volume = GetVolume() * (float)ajustVolume[(int)id];
				go.audio.loop = false;
				
				// With the switch off, playId is still updated even though nothing plays.
				if (playSwitch)
				{
					go.audio.PlayOneShot(clip, 1.0f);
				}
			}
		}
	}
	
	/**
	 * 音を再生する。
	 */
	public static void Play(ID id)
	{
		_Play(id);
	}
	
	/**
	 * 再生中の音を停止する。
	 */
	public static void Stop()
	{
		if ((go != null) && (go.audio != null))
		{
			playId = ID.Null;

			go.audio.Stop();
			go.audio.clip = null;
		}
	}

	/**
	 * 
	 * @note クリップを設定しない
	 */
	private static void StopNoClipNull()
	{
		// Stops playback but leaves audio.clip in place, unlike Stop.
		if ((go != null) && (go.audio != null))
		{
			go.audio.Stop();
		}
	}

	/**
	 * 音が再生中かどうかを返す。
	 * 
	 * @return	再生中ならtrue、停止中ならfalse
	 */
	public static bool IsPlaying()
	{
		if ((go != null) && (go.audio != null))
		{
			return go.audio.isPlaying;
		}
		
		return false;
	}
	
	/**
	 * 音量を設定
	 */
	private static void _SetVolume()
	{
		// While a sound plays, the volume includes that sound's per-ID adjustment. Otherwise only
		// the base volume is used.
		if ((playId != ID.Null) && IsPlaying())
		{
			own.audio.volume =  GetVolume() * (float)ajustVolume[(int)playId];
		}
		else
		{
			own.audio.volume = baseVolume;
		}
	}
	
	/**
	 * 基準となる音量を設定
	 * 
	 * @param	volume	SE音量基準値
	 */
	public static void SetVolume(float volume)
	{
		baseVolume = volume;

		_SetVolume();
	}
	
	/**
	 * 音量を返す
	 */
	public static float GetVolume()
	{
		return baseVolume;
	}
	
	public static void SetPlaySwitch(bool flag)
	{
		playSwitch = flag;
		
		if (!flag)
		{
			if (IsPlaying())
			{
				StopNoClipNull();
			}
		}
	}
	
	public static bool IsPlaySwitch()
	{
		return playSwitch;
	}

	/**
	 * SEを表すID
	 */
	public enum ID
	{
		/**
		 * 無し
		 */
		Null = -1,
		
		/**
		 * メニュー決定
		 */
		MenuOK = 0,
		
		/**
		 * メニューキャンセル
		 */
		MenuCancel = 1,
		
		/**
		 * メニュー移動
		 */
		MenuTouch = 2,
		
		/**
		 * メニュー無効
		 */
		MenuDisable = 3,

		/**
		 * 爆弾設置
		 */
		Bomb = 4,
		
		/**
		 * カウントダウン
		 */
		Countdown,
		
		/**
		 * ぱらり
		 */
		Pararira,
		
		/**
		 * ゴール
		 */
		Goal,

		/**
		 * ジャンプ
		 */
		Jump,

		/**
		 * 爆発
		 */
		Explosion,
		/**
		 * 
		 * 
		 * 　ベートーヴェン　交響曲第九番より「歓喜の歌」
		 * 
		 *  */
		C_chord,
			F_chord,
				G_chord,

		Do,
		Re,
		Mi,
		Fa,
		So,
		Ra,
		Si,

		DoP,
		FaS,
		SoS,
		RaS,

		Gaya,
		Hakusyu,
		ReP,
	}
}
