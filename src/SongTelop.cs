/*
 * Shows song lyrics as timed captions while background music plays. Update adds frame time to
 * TelopTimer and calls Telop, which runs a fixed schedule alternating between TelopInOut1 and
 * TelopInOut2. Each call shows one caption on its panel at a start time and hides it at an end
 * time. A pair of flags per caption makes each show and hide fire once per run. When the music
 * stops after the timer has passed 5 s, Update clears every flag, zeroes the timer and restarts
 * the Title music, so the captions replay from the start.
 */
using UnityEngine;

public class SongTelop : MonoBehaviour {
	public float TelopTimer = 0f;
	public float TelopTimeStart = 0f;
	public float TelopTimeEnd = 0f;
	public UILabel LabelSong;
	public UILabel LabelSong2;
	public GameObject PanelTelop;
	public GameObject PanelTelop2;
	public GameObject Panels;

	/// <summary>
	/// Filled in Awake from str; its index is the arrNum passed in Telop.
	/// </summary>
	public string[] telopArr;

	char[] delimiterChars = {',' };
	/// <summary>
	/// Comma-separated caption texts in 22 pieces, indices 0 to 21. A comma inside a caption would
	/// split it and shift every later index.
	/// </summary>
	string str="一本釣りだ　やってやるぜ　ヅラを釣るのさ　（ぶちかまそう）,"
			 + "閉ざされてゆく　闇を照らし　光と自由　（ぶちかまそう）,"
			 + "悩みなんてさ　気にするなよ　ヅラを釣るのさ　（ぶちかまそう）,"
			 + "よりどりみどり　無数の夢　づらが待ってる　（ぶちかまそう）,"
			 + "世界選手権　　　（ヅラを釣るよ）,"
			 + "君の瞳に　　　　（ヅラを釣るよ）,"
			 + "男の背中　　　　（ヅラを釣るよ）,"
			 + "見せつけるのさ　（ヅラを釣るよ）,"
			 + "づら、づ、らこれー　づら、づ、らこれー,"
			 + "づら、づ、らこれー　づら、づ、らこれーら,"
	  		 + "大海原に　泳ぎ出した　僕と君とで　（ぶちかまそう）,"
			 + "ヅラの隙間は　ムレムレだぞ　頭皮をすくえ　（救い出そう）,"
			 + "スーツでキメる　（ヅラを釣ろう）　,"

			 + "頭上のヅラは　　（ヅラを釣ろう）,"
			 + "この僕達の　　　（ヅラを釣ろう）　,"
			 + "輝く希望　　　　（ヅラを釣ろう）,"
			 + "釣り疲れても　　（ヅラを釣ろう）　,"
			 + "負けはしないぞ　（ヅラを釣ろう）,"
			 + "絶対なるぜ　　　（ヅラを釣ろう）,"
			 + "ヅラ釣りマスター（ヅラを釣ろう）,"
			 + "どんな場所へも　駆けつけるぜ　ヅラ釣りマスター（かぶっちゃった）,"
			 + "朝日が照らす　この笑顔が　僕らの青春　（つかみ取ろう）";

	/// <summary>
	/// Set once the timer passes 5 s, which arms the restart check in Update. Music that is not yet
	/// playing at the start therefore cannot trigger a reset.
	/// </summary>
	public bool songIsPlayed;
	/// <summary>
	/// Each flag records that its caption's show step has run, and the matching _end_ flag below
	/// records the hide step. Both sets must be cleared together for the schedule to replay.
	/// </summary>
	bool Verse1_a1_Flg;
	bool Verse1_a2_Flg;
	bool Verse1_a3_Flg;
	bool Verse1_a4_Flg;
	bool Verse1_b1_Flg;
	bool Verse1_b2_Flg;
	bool Verse1_b3_Flg;
	bool Verse1_b4_Flg;
	bool Verse1_sabi1_Flg;
	bool Verse1_sabi2_Flg;
	bool Verse1_sabi3_Flg;
	bool Verse1_sabi4_Flg;

	
	bool Verse2_a1_Flg;
	bool Verse2_a2_Flg;
	bool Verse2_b1_Flg;
	bool Verse2_b2_Flg;
	bool Verse2_b3_Flg;
	bool Verse2_b4_Flg;
	bool Verse2_sabi1_Flg;
	bool Verse2_sabi2_Flg;
	bool Verse2_sabi3_Flg;
	bool Verse2_sabi4_Flg;

	
	bool Verse3_b1_Flg;
	bool Verse3_b2_Flg;
	bool Verse3_b3_Flg;
	bool Verse3_b4_Flg;
	bool Verse3_a1_Flg;
	bool Verse3_a2_Flg;
	bool Verse3_sabi1_Flg;
	bool Verse3_sabi2_Flg;
	bool Verse3_sabi3_Flg;
	bool Verse3_sabi4_Flg;
	
	bool Verse4_sabi1_Flg;
	bool Verse4_sabi2_Flg;

	bool Verse1_a1_end_Flg;
	bool Verse1_a2_end_Flg;
	bool Verse1_a3_end_Flg;
	bool Verse1_a4_end_Flg;
	bool Verse1_b1_end_Flg;
	bool Verse1_b2_end_Flg;
	bool Verse1_b3_end_Flg;
	bool Verse1_b4_end_Flg;
	bool Verse1_sabi1_end_Flg;
	bool Verse1_sabi2_end_Flg;
	bool Verse1_sabi3_end_Flg;
	bool Verse1_sabi4_end_Flg;
	
	
	bool Verse2_a1_end_Flg;
	bool Verse2_a2_end_Flg;
	bool Verse2_b1_end_Flg;
	bool Verse2_b2_end_Flg;
	bool Verse2_b3_end_Flg;
	bool Verse2_b4_end_Flg;
	bool Verse2_sabi1_end_Flg;
	bool Verse2_sabi2_end_Flg;
	bool Verse2_sabi3_end_Flg;
	bool Verse2_sabi4_end_Flg;
	
	
	bool Verse3_b1_end_Flg;
	bool Verse3_b2_end_Flg;
	bool Verse3_b3_end_Flg;
	bool Verse3_b4_end_Flg;
	bool Verse3_a1_end_Flg;
	bool Verse3_a2_end_Flg;
	bool Verse3_sabi1_end_Flg;
	bool Verse3_sabi2_end_Flg;
	bool Verse3_sabi3_end_Flg;
	bool Verse3_sabi4_end_Flg;
	
	bool Verse4_sabi1_end_Flg;
	bool Verse4_sabi2_end_Flg;




	void Awake(){
		// The limit of 22 matches the caption count; any extra commas would stay joined inside the
		// last element.
		telopArr = str.Split(delimiterChars, 22);
	}

	/// <summary>
	/// Each step fires once per flag. The show step looks up the object named PanelTelop every
	/// time, sets its child label text and plays TelopIn1 on Panels; the hide step plays TelopOut1.
	/// If the timer jumps past both times in one frame, both steps run in the same call.
	/// </summary>
	void TelopInOut1(float inFlo,ref bool inFlgName,int arrNum,float outFlo,ref bool outFlgName){
		if (TelopTimer>=inFlo&&inFlgName==false) {
				LabelSong = GameObject.Find ("PanelTelop").GetComponentInChildren<UILabel>();
				LabelSong.text = telopArr [arrNum];
				Panels.animation.Play ("TelopIn1");
				inFlgName=true;
			}
		if (TelopTimer>=outFlo&&outFlgName==false) {
				Panels.animation.Play("TelopOut1");
				outFlgName=true;
			}
	}
	
	/// <summary>
	/// Same as TelopInOut1, but with the PanelTelop2 label and the TelopIn2/TelopOut2 clips, so
	/// consecutive captions use different panels.
	/// </summary>
	void TelopInOut2(float inFlo,ref bool inFlgName,int arrNum,float outFlo,ref bool outFlgName){
		if (TelopTimer>=inFlo&&inFlgName==false) {
			LabelSong2 = GameObject.Find ("PanelTelop2").GetComponentInChildren<UILabel>();
			LabelSong2.text = telopArr [arrNum];
				Panels.animation.Play("TelopIn2");
				inFlgName=true;
			}
		if (TelopTimer>=outFlo&&outFlgName==false) {
				Panels.animation.Play("TelopOut2");
				outFlgName=true;
			}
	}


	/// <summary>
	/// Times are seconds of TelopTimer, and each caption hides 0.3 to 0.5 s before the next one
	/// shows: index 0 runs from 0.0 to 5.0 s, then index 1 from 5.3 s. Indexes 8 and 9 repeat in
	/// every chorus block. The last hide is at 133.3 s, and nothing changes after that until Update
	/// resets.
	/// </summary>
	void Telop(){
		TelopInOut1(0.0f, ref Verse1_a1_Flg, 0, 5.0f, ref Verse1_a1_end_Flg);
		TelopInOut2 (5.3f, ref Verse1_a2_Flg, 1, 11.3f, ref Verse1_a2_end_Flg);
		TelopInOut1 (11.6f, ref Verse1_a3_Flg, 2, 17.6f, ref Verse1_a3_end_Flg);
		TelopInOut2 (17.9f, ref Verse1_a4_Flg, 3, 23.9f, ref Verse1_a4_end_Flg);
		TelopInOut1 (24.2f, ref Verse1_b1_Flg, 4, 27.2f, ref Verse1_b1_end_Flg);
		TelopInOut2 (27.5f, ref Verse1_b2_Flg, 5, 30.5f, ref Verse1_b2_end_Flg);
		TelopInOut1 (30.8f, ref Verse1_b3_Flg, 6, 33.8f, ref Verse1_b3_end_Flg);
		TelopInOut2 (34.1f, ref Verse1_b4_Flg, 7, 37.1f, ref Verse1_b4_end_Flg);
		TelopInOut1 (37.4f, ref Verse1_sabi1_Flg, 8, 40.4f, ref Verse1_sabi1_end_Flg);
		TelopInOut2 (40.7f, ref Verse1_sabi2_Flg, 8, 43.7f, ref Verse1_sabi2_end_Flg);
		TelopInOut1 (44.0f, ref Verse1_sabi3_Flg, 8, 47.0f, ref Verse1_sabi3_end_Flg);
		TelopInOut2 (47.3f, ref Verse1_sabi4_Flg, 9, 50.0f, ref Verse1_sabi4_end_Flg);
		TelopInOut1 (50.3f, ref Verse2_a1_Flg, 10, 56.3f, ref Verse2_a1_end_Flg);
		TelopInOut2 (56.6f, ref Verse2_a2_Flg, 11, 62.5f, ref Verse2_a2_end_Flg);
		TelopInOut1 (62.8f, ref Verse2_b1_Flg, 12, 66.0f, ref Verse2_b1_end_Flg);
		TelopInOut2 (66.3f, ref Verse2_b2_Flg, 13, 69.3f, ref Verse2_b2_end_Flg);
		TelopInOut1 (69.6f, ref Verse2_b3_Flg, 14, 72.6f, ref Verse2_b3_end_Flg);
		TelopInOut2 (72.9f, ref Verse2_b4_Flg, 15, 75.0f, ref Verse2_b4_end_Flg);
		TelopInOut1 (75.4f, ref Verse2_sabi1_Flg, 8, 78.4f, ref Verse2_sabi1_end_Flg);
		TelopInOut2 (78.7f, ref Verse2_sabi2_Flg, 8, 81.7f, ref Verse2_sabi2_end_Flg);
		TelopInOut1 (82.0f, ref Verse2_sabi3_Flg, 8, 85.0f, ref Verse2_sabi3_end_Flg);
		TelopInOut2 (85.3f, ref Verse2_sabi4_Flg, 9, 87.8f, ref Verse2_sabi4_end_Flg);
		TelopInOut1 (88.3f, ref Verse3_b1_Flg, 16, 91.2f, ref Verse3_b1_end_Flg);
		TelopInOut2 (91.5f, ref Verse3_b2_Flg, 17, 94.5f, ref Verse3_b2_end_Flg);
		TelopInOut1 (94.8f, ref Verse3_b3_Flg, 18, 97.7f, ref Verse3_b3_end_Flg);
		TelopInOut2 (98.0f, ref Verse3_b4_Flg, 19, 100.7f, ref Verse3_b4_end_Flg);
		TelopInOut1 (101.1f, ref Verse3_a1_Flg, 20, 107.1f, ref Verse3_a1_end_Flg);
		TelopInOut2 (107.4f, ref Verse3_a2_Flg, 21, 113.4f, ref Verse3_a2_end_Flg);
		TelopInOut1 (113.8f, ref Verse3_sabi1_Flg, 8, 116.8f, ref Verse3_sabi1_end_Flg);
		TelopInOut2 (117.1f, ref Verse3_sabi2_Flg, 8, 120.1f, ref Verse3_sabi2_end_Flg);
		TelopInOut1 (120.4f, ref Verse3_sabi3_Flg, 8, 123.4f, ref Verse3_sabi3_end_Flg);
		TelopInOut2 (123.7f, ref Verse3_sabi4_Flg, 9, 126.6f, ref Verse3_sabi4_end_Flg);
		TelopInOut1 (127.0f, ref Verse4_sabi1_Flg, 8, 129.8f, ref Verse4_sabi1_end_Flg);
		TelopInOut2 (130.1f, ref Verse4_sabi2_Flg, 8, 133.3f, ref Verse4_sabi2_end_Flg);
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
		{
		// The schedule follows elapsed frame time only, not the music's playback position.
		TelopTimer += Time.deltaTime;
		Telop();

		if (TelopTimer>5.0f&&songIsPlayed==false) {
			Debug.Log ("                           pass 5.0F && !songIsPlayed    TelopTimer is " + TelopTimer);
			songIsPlayed = true;
			Debug.Log ("                            songIsPlayed = " + songIsPlayed);
		}
		// After the music stops, every show and hide flag is cleared so the schedule can run
		// again. A flag left out of this list would keep its caption from appearing on later runs.
		if (!SoundManager.Instance.IsPlayingBGM()&&songIsPlayed==true) {
			songIsPlayed=false;
			Debug.Log ("                          !SoundManager.Instance.IsPlayingBGM() && songIsPlayed    songIsPlayed= " + songIsPlayed);
			FlgMakeFalse(ref Verse1_a1_Flg);
			FlgMakeFalse(ref Verse1_a2_Flg);
			FlgMakeFalse(ref Verse1_a3_Flg);
			FlgMakeFalse(ref Verse1_a4_Flg);
			FlgMakeFalse(ref Verse1_b1_Flg);
			FlgMakeFalse(ref Verse1_b2_Flg);
			FlgMakeFalse(ref Verse1_b3_Flg);
			FlgMakeFalse(ref Verse1_b4_Flg);
			FlgMakeFalse(ref Verse1_sabi1_Flg);
			FlgMakeFalse(ref Verse1_sabi2_Flg);
			FlgMakeFalse(ref Verse1_sabi3_Flg);
			FlgMakeFalse(ref Verse1_sabi4_Flg);
			FlgMakeFalse(ref Verse2_a1_Flg);
			FlgMakeFalse(ref Verse2_a2_Flg);
			FlgMakeFalse(ref Verse2_b1_Flg);
			FlgMakeFalse(ref Verse2_b2_Flg);
			FlgMakeFalse(ref Verse2_b3_Flg);
			FlgMakeFalse(ref Verse2_b4_Flg);
			FlgMakeFalse(ref Verse2_sabi1_Flg);
			FlgMakeFalse(ref Verse2_sabi2_Flg);
			FlgMakeFalse(ref Verse2_sabi3_Flg);
			FlgMakeFalse(ref Verse2_sabi4_Flg);
			FlgMakeFalse(ref Verse3_b1_Flg);
			FlgMakeFalse(ref Verse3_b2_Flg);
			FlgMakeFalse(ref Verse3_b3_Flg);
			FlgMakeFalse(ref Verse3_b4_Flg);
			FlgMakeFalse(ref Verse3_a1_Flg);
			FlgMakeFalse(ref Verse3_a2_Flg);
			FlgMakeFalse(ref Verse3_sabi1_Flg);
			FlgMakeFalse(ref Verse3_sabi2_Flg);
			FlgMakeFalse(ref Verse3_sabi3_Flg);
			FlgMakeFalse(ref Verse3_sabi4_Flg);
			FlgMakeFalse(ref Verse4_sabi1_Flg);
			FlgMakeFalse(ref Verse4_sabi2_Flg);
			FlgMakeFalse(ref Verse1_a1_end_Flg);
			FlgMakeFalse(ref Verse1_a2_end_Flg);
			FlgMakeFalse(ref Verse1_a3_end_Flg);
			FlgMakeFalse(ref Verse1_a4_end_Flg);
			FlgMakeFalse(ref Verse1_b1_end_Flg);
			FlgMakeFalse(ref Verse1_b2_end_Flg);
			FlgMakeFalse(ref Verse1_b3_end_Flg);
			FlgMakeFalse(ref Verse1_b4_end_Flg);
			FlgMakeFalse(ref Verse1_sabi1_end_Flg);
			FlgMakeFalse(ref Verse1_sabi2_end_Flg);
			FlgMakeFalse(ref Verse1_sabi3_end_Flg);
			FlgMakeFalse(ref Verse1_sabi4_end_Flg);
			FlgMakeFalse(ref Verse2_a1_end_Flg);
			FlgMakeFalse(ref Verse2_a2_end_Flg);
			FlgMakeFalse(ref Verse2_b1_end_Flg);
			FlgMakeFalse(ref Verse2_b2_end_Flg);
			FlgMakeFalse(ref Verse2_b3_end_Flg);
			FlgMakeFalse(ref Verse2_b4_end_Flg);
			FlgMakeFalse(ref Verse2_sabi1_end_Flg);
			FlgMakeFalse(ref Verse2_sabi2_end_Flg);
			FlgMakeFalse(ref Verse2_sabi3_end_Flg);
			FlgMakeFalse(ref Verse2_sabi4_end_Flg);
			FlgMakeFalse(ref Verse3_b1_end_Flg);
			FlgMakeFalse(ref Verse3_b2_end_Flg);
			FlgMakeFalse(ref Verse3_b3_end_Flg);
			FlgMakeFalse(ref Verse3_b4_end_Flg);
			FlgMakeFalse(ref Verse3_a1_end_Flg);
			FlgMakeFalse(ref Verse3_a2_end_Flg);
			FlgMakeFalse(ref Verse3_sabi1_end_Flg);
			FlgMakeFalse(ref Verse3_sabi2_end_Flg);
			FlgMakeFalse(ref Verse3_sabi3_end_Flg);
			FlgMakeFalse(ref Verse3_sabi4_end_Flg);
			FlgMakeFalse(ref Verse4_sabi1_end_Flg);
			FlgMakeFalse(ref Verse4_sabi2_end_Flg);
			// With the flags cleared, the next Telop call shows caption 0 again, since its start
			// time is 0.
			TelopTimer=0.0f;
			Debug.Log ("make TelopTimer 0.0 & now TelopTimer is "+TelopTimer+"   & FlgMakeFalse()");
			SoundManager.Instance.StopBGM();
			SoundManager.Instance.PlayBGM((int)BGMIndex.Title);
			Debug.Log ("\t\t\tSoundManager.Instance.StopBGM()    SoundManager.Instance.PlayBGM(0)");
		}
	}

	/// <summary>
	/// Sets the flag to false, rearming that caption.
	/// </summary>
	void FlgMakeFalse(ref bool FlgName){
		FlgName=false;
	}
	/// <summary>
	/// Drops the panel references; LabelSong and LabelSong2 keep their last lookup.
	/// </summary>
	void Destroy()
	{
		Panels = null;
		PanelTelop = null;
		PanelTelop2 = null;
	}
}
