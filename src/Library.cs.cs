/*
 * Drives the specimen library screen, which shows specimens six to a page from page 1 to
 * libMaxPage and wraps around at both ends. CommonAreaInit picks the starting page: the page
 * holding GlobalData.selectDuraData when arriving from the Result level, otherwise page 1. It then
 * fills libNo with that page's six numbers and refreshes sprites, labels, line colours, counts,
 * blinds and buttons from GlobalData.duraData; the LibPlus and LibMinus coroutines repeat that
 * refresh after turning the page. The Ka001 to Ka006 handlers put a discovered specimen into
 * pushID and lastLibChecked and show it on the small or big plane. LibPosi opens its comments and
 * sets LibPosiCheck, which blocks page turns until LibPosiReturn clears it. CommonAreaUpdate keeps
 * the page label current, blinks the pick-up frame of the specimen carried over from Result, and
 * cycles the reward comment colour for master entries.
 */
#define USE_LOG

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Library : BaseScene
{
	/// <summary>
	/// Slot indexes 0 to 5 on a page, used by the Ka handlers to index libNo, duraData, libSprite
	/// and lastLibChecked. Null is -1 and lies outside those arrays.
	/// </summary>
	private enum Page : int
	{
		Null = -1,
		Page1,
		Page2,
		Page3,
		Page4,
		Page5,
		Page6
	}
	
	/// <summary>
	/// pushID is reset to this value on each scene init.
	/// </summary>
	private const int initValue = 0;
	
	// 標本没デカイベントのため追加
	public static int pushID;
		
	// 標本ページ番号格納
	public static int libraryPage = 1;
	/// <summary>
	/// Specimen numbers in the six slots of the current page. A slot whose computed number is at or
	/// past Consts.DuraDataKindNum keeps 0, which hides its button and gives it texture id 0.
	/// </summary>
	private int[] libNo;
	
	public UISprite[] libSprite;
	public UILabel libPageCount;
	public UILabel libMaxPageNum;
	public UILabel[] libLabel;
	
	/// <summary>
	/// Per slot, true only for the slot last picked by a Ka handler. All entries are false after
	/// scene init or a page turn. LibPosi reads it to decide which check mark to show.
	/// </summary>
	private bool[] lastLibChecked;
	public GameObject[] libButton;
	public GameObject[] libBlind;
	public GameObject[] libNameLabel;
	public GameObject[] libButtonCheck;
	
	/// <summary>
	/// True while the detail view opened by LibPosi is up. LibPlus and LibMinus do nothing while it
	/// is set, and CommonAreaUpdate colours the reward comment only then.
	/// </summary>
	bool LibPosiCheck = false;
	
	public Animation libPageAnim;
	public Animation libPageButtonAnim;
	
	public GameObject duraBigPlane;
	public GameObject duraSmallPlane;
	public GameObject duraFishModel;
	
	public UIAtlas[] atlas;
	public UISprite[] lineFrame;
	public UILabel[] libNumLabel;
	
	public UISprite[] libPickUpFrame;
	
	public GameObject helpPanel;
	
	public UILabel collectionRateLabel;
	
	// コメント格納
	public UILabel commentLabel;
	public UILabel rewardCommentLabel;
	
	// 冗談要素色変え変数
	float hue = 0.0f;
	private float sat = 1.0f;
	private float val = 1.0f;
	
	private float alpha = 1.0f;
	
	/// <summary>
	/// Set through ref by DuraData.GetRewardText in LibPosi. When true the reward comment cycles
	/// through hues; otherwise it stays white.
	/// </summary>
	bool isMaster = false;
	
	/// <summary>
	/// Last page number. CommonAreaInit sets it to 24, and LibPlus and LibMinus use it as the wrap
	/// point.
	/// </summary>
	public int libMaxPage;
	
	/// <summary>
	/// Data for the six current slots, parallel to libNo. BlindOrShow and the Ka handlers read
	/// getCount from here, so it must be refilled whenever libNo changes.
	/// </summary>
	[HideInInspector]
	public DuraData[] duraData;
	
	/// <summary>
	/// Page and slot of the specimen carried over from Result, whose pick-up frame blinks while
	/// that page is shown. animLibPage 0 matches no page, so nothing blinks after a normal entry.
	/// </summary>
	int animLibPage;
	int animLibindex;
	
	// α初期値
	float animLibAlpha = 0.0f;
	// αが1.0か0.0か
	bool isAnimLibAlphaPlus = true;
	
	#region Internal Functions
	
	protected override void CommonAreaInitAwake()
	{
	}
	
	protected override void CommonAreaInit()
	{
		// サウンド再生
		// 標本画面BGM流す
		SoundManager.Instance.PlayBGM((int)Enums.SoundListBGM.RockAccostic);
		
		if(!GlobalData.optionData.isHelp)
		{
			helpPanel.SetActive(false);
		}
		
		// Returning from the Result level opens the page holding GlobalData.selectDuraData.no and
		// marks its slot for blinking. Any other entry resets to page 1 with no blink.
		if(ApplicationHelper.prevLevelName == Levels.Result)
		{
			if(GlobalData.selectDuraData.no != 0)
			{
				int no = GlobalData.selectDuraData.no;
				// Numbers 1 to 6 sit on page 1, so for no = 13: 13 % 6 = 1, page is 13 / 6 + 1 =
				// 3, slot 0. A multiple of six such as 12 has remainder 0, so it lands on page 12
				// / 6 = 2, slot 5, in the else branch.
				int no2 = no % 6;
				
				if(no2 != 0)
				{
					libraryPage = no / 6 + 1;
					animLibPage = libraryPage;
					animLibindex = no % 6 - 1;
					libPickUpFrame[animLibindex].gameObject.SetActive(true);
				}
				else
				{
					libraryPage = no / 6;
					animLibPage = libraryPage;
					animLibindex = 5;
					libPickUpFrame[animLibindex].gameObject.SetActive(true);
				}
			}
			
			animLibAlpha = 0.0f;
			isAnimLibAlphaPlus = true;
		}
		else
		{
			libraryPage = 1;
			
			animLibPage = 0;
			animLibindex = 0;
			animLibAlpha = 0.0f;
			isAnimLibAlphaPlus = true;
		}

		
		
		// constant 24 ページ
		libMaxPage = 24;
		// Shown as "/24" beside the current page number that CommonAreaUpdate writes.
		libMaxPageNum.text = "/" + libMaxPage;
		
		// PU標本IDを初期化
		pushID = initValue;
		// Starting with LibPosiCheck false lets page turns work at once.
		LibPosiCheck = false;
		
		// no変数初期化
		libNo = new int[6];
			
		lastLibChecked = new bool[6];
		for (int i = 0; i < 6; i++) {
			libNo[i] = 0;
		}
		
		// Slot i of page p gets number 6p + i - 5, so page 1 holds 1 to 6 and page 3 holds 13 to
		// 18. Numbers at or past Consts.DuraDataKindNum leave the slot at 0.
		for (int i = libNo.Length - 1; i >= 0; i--)
		{
			int id = libraryPage * 6 + (i - 5);
			
			if(id < Consts.DuraDataKindNum)
			{
				libNo[i] = id;
			}
			lastLibChecked[i] = false;
		}
        
		for (int index = 0; index < 6; index++)
		{
			int texId = 0;
			// Linear search for the texture id. A number with no entry, such as 0 for an empty
			// slot, keeps texId 0.
			foreach (DuraData dura in GlobalData.duraData)
			{
				if (dura.no == libNo[index])
				{
					texId = dura.texId;
					break;
				}
			}
			
			libSprite[index].atlas = this.atlas[this.GetAtlasIndex(texId)];
			// Sprites are looked up by the bare specimen number as the name, for example "13".
			libSprite[index].spriteName = string.Empty + libNo[index];
		}
		
		
		duraData = new DuraData[6];
		
		for (int i = 0; i < duraData.Length; i++)
		{
			duraData[i] = new DuraData();
			
			// GetDuraData never returns null, because an unmatched number yields a freshly
			// constructed DuraData. So the name, location and count below can be read for every
			// slot.
			duraData[i] = this.GetDuraData(GlobalData.duraData, libNo[i]);
			libLabel[i].text = duraData[i].name;
            
            this.lineFrame[i].color = this.GetLineColor(duraData[i].locationId);
			this.libNumLabel[i].text = duraData[i].getCount.ToString();
		}
		
		for (int i = 0; i < 6; i++)
		{
			lastLibChecked[i] = false;
		}
		
		// デカい標本なし
		duraSmallPlane.SetActive(true);
		duraBigPlane.SetActive(false);

		
		
		// Rounded percentage of kinds found. For example, 50 kinds gives 50 / 143 * 100 = 34.97,
		// shown as "35%".
		int duraRate = Mathf.RoundToInt(((float)GlobalData.duraKindCount / 143f) * 100f);
		
		
		collectionRateLabel.text = duraRate.ToString() + "%";
		
		// Must run after duraData is filled above, because it reads getCount for each slot.
		this.BlindOrShow();
					
		// Buttons of empty slots (number 0) are hidden so they can't be picked.
		for (int i = 0; i < 6; i++)
		{
			if(this.libNo[i] != 0)
			{
				this.libButton[i].SetActive(true);
			}
			else
			{
				this.libButton[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Drops references to scene objects and arrays. The static libraryPage and pushID are not
	/// touched here, so they stay as they were until the next CommonAreaInit.
	/// </summary>
	protected override void CommonAreaRelease()
	{
		this.libNo = null;
		this.libSprite = null;
		this.libPageCount = null;
		this.libLabel = null;
		this.lastLibChecked = null;
		this.libButton = null;
		this.libBlind = null;
		this.libNameLabel = null;
		this.libButtonCheck = null;
		
		LibPosiCheck = false;
		libPageAnim = null;
		libPageButtonAnim = null;
		
		duraBigPlane = null;
		duraSmallPlane = null;
		duraFishModel = null;

		this.atlas = null;
		this.lineFrame = null;
		this.libNumLabel = null;
		this.libPickUpFrame = null;
				
		this.helpPanel = null;
		this.collectionRateLabel = null;
		
		commentLabel = null;
		rewardCommentLabel = null;
		
		libMaxPage = 0;
		
		duraData = null;
	}

	protected override void CommonAreaUpdate()
	{
		// Rewrites the page label only when the number has changed, so the text isn't reassigned
		// every frame.
		if (this.libPageCount.text != (string.Empty + libraryPage))
		{
			this.libPageCount.text = (string.Empty + libraryPage);
		}
		
		// ライブラリーのページが一緒 点滅効果
		if(libraryPage == animLibPage)
		{
			libPickUpFrame[animLibindex].gameObject.SetActive(true);
			
			// Triangle wave: alpha climbs at 1.5 per second up to 1, flips and falls to 0, then
			// climbs again, so a full cycle takes about 1.33 seconds. At 60 fps each frame moves
			// it by about 0.025.
			if(animLibAlpha >= 1.0f && isAnimLibAlphaPlus == true)
			{
				animLibAlpha = 1.0f;
				isAnimLibAlphaPlus = false;
			}
			if(animLibAlpha <= 0.0f && isAnimLibAlphaPlus == false)
			{
				animLibAlpha = 0.0f;
				isAnimLibAlphaPlus = true;
			}
			
			if(animLibAlpha <= 1.0f && isAnimLibAlphaPlus == true)
			{
				animLibAlpha = animLibAlpha + Time.deltaTime * 1.5f;
			}
			if(animLibAlpha >= 0.0f && isAnimLibAlphaPlus == false)
			{
				animLibAlpha = animLibAlpha - Time.deltaTime * 1.5f;
			}
			
			
			libPickUpFrame[animLibindex].color = ColorHelper.ColorByAlpha(Color.white, animLibAlpha);		
		}
		// ライブラリーのページが違う 点滅効果終了
		else
		{
			// Paging away hides the frame; it comes back when the user returns to animLibPage.
			libPickUpFrame[animLibindex].gameObject.SetActive(false);
		}
		
		if(LibPosiCheck)
		{
			// hue grows by 360 per second of frame time and is never wrapped here. It restarts at
			// 0 only when LibPosi opens an entry.
			if(isMaster == true)
			{
				Color col = ColorHelper.HSV2Color(hue, sat, val, alpha);
				
				hue += 360 * Time.deltaTime;

				rewardCommentLabel.color = col;
			}
			else
			{
				rewardCommentLabel.color = Color.white;
			}
			
		}
		
	}
	
	#endregion
	
	#region Public Functions

	// ライブラリーを進む
	void UpdatePagePlus()
	{
		// Page turns run as coroutines so they can wait briefly after the page animation starts
		// before refilling the slots.
		StartCoroutine("LibPlus");
	}
	
	// ライブラリーを戻る
	void UpdatePageMinus()
	{
		StartCoroutine("LibMinus");
	}
	
	private IEnumerator LibPlus()
	{
		bool checkPlus = false;
		
		// Does nothing while the page animation is still playing or while the detail view is open,
		// so taps during an animation don't turn extra pages.
		if(!libPageAnim.isPlaying)
		{
			if(!LibPosiCheck)
			{
				// 標本ページ送りSE
				SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
				
				// 点滅ライン格納用初期化
				for(int i = 0; i < 6; i++)
				{
					lastLibChecked[i] = false;
				}
				
				// Forward wrap: pages 1 to libMaxPage - 1 step up by one, and libMaxPage goes back
				// to 1. With 24 pages, 23 goes to 24 and 24 goes to 1. A page below 1 matches no
				// branch and is left as it is.
				if(libraryPage == libMaxPage - 1 && checkPlus == false)
				{
					libraryPage ++;
					libPageAnim.Play("Library_Page_Position");
					checkPlus = true;
				}
				else if(libraryPage < libMaxPage - 1 && libraryPage >= 1 && checkPlus == false)
				{
					libraryPage ++;
					libPageAnim.Play("Library_Page_Position");
					checkPlus = true;
				}
				else if(libraryPage == libMaxPage && checkPlus == false)
				{
					libraryPage = 1;
					libPageAnim.Play("Library_Page_Position");
					checkPlus = true;
				}
				
				
				// 待ちを入れるとアニメーションがスムーズになる
				yield return new WaitForSeconds(0.20f);
				
				// 標本データ初期化
				for(int i = 0; i < 6; i++)
				{
					libNo[i] = 0;
				}
				
				// Refills the slots after the wait, while the page animation runs, using the same
				// 6p + i - 5 numbering as CommonAreaInit.
				for (int i = libNo.Length - 1; i >= 0; i--)
				{
					int id = libraryPage * 6 + (i - 5);
					
					if(id < Consts.DuraDataKindNum)
					{
						libNo[i] = id;
					}
				}
				
				for (int i = 0; i < 6; i++)
				{
					int texId = 0;
					foreach (DuraData dura in GlobalData.duraData)
					{
						if (dura.no == libNo[i])
						{
							texId = dura.texId;
							break;
						}
					}
					
					// Clears every slot's check mark. Since lastLibChecked was cleared above, the
					// new page starts with nothing picked.
					libButtonCheck[i].SetActive(false);
					
					libSprite[i].atlas = this.atlas[this.GetAtlasIndex(texId)];
					libSprite[i].spriteName = string.Empty + libNo[i];
					
					duraData[i] = this.GetDuraData(GlobalData.duraData, libNo[i]);
					libLabel[i].text = duraData[i].name;
					
					this.lineFrame[i].color = this.GetLineColor(duraData[i].locationId);
					this.libNumLabel[i].text = duraData[i].getCount.ToString();
				}
				
				// デカい標本格納場所
				for (int i = 0; i < 6; i++)
				{
					// Runs only for slots still marked in lastLibChecked. Slots 0, 4 and 5 use the
					// small plane; slots 1 to 3 switch to the big plane only for the two numbers
					// listed for that slot.
					if(i != 1 && i != 2 && i != 3)
					{
						if(lastLibChecked[i] == true)
						{
							duraSmallPlane.SetActive(true);
							duraBigPlane.SetActive(false);
							duraFishModel.GetComponent<Renderer>().enabled = true;
							
							duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
							
							libButtonCheck[i].SetActive(true);
							
						}
					}
					else if(i == 1)
					{
						if(lastLibChecked[i] == true)
						{
							if(libNo[i] == 69 || libNo[i] == 135)
							{
								duraSmallPlane.SetActive(false);
								duraBigPlane.SetActive(true);
								duraFishModel.GetComponent<Renderer>().enabled = false;
								
								duraBigPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    	duraBigPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
								
								libButtonCheck[i].SetActive(true);
							}
							else
							{
								duraSmallPlane.SetActive(true);
								duraBigPlane.SetActive(false);
								duraFishModel.GetComponent<Renderer>().enabled = true;
								
								duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    	duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
								
								libButtonCheck[i].SetActive(true);
							}
							
						}
					}
						
					else if(i == 2)
					{
						if(lastLibChecked[i] == true)
						{
							if(libNo[i] == 70 || libNo[i] == 136)
							{
								duraSmallPlane.SetActive(false);
								duraBigPlane.SetActive(true);
								duraFishModel.GetComponent<Renderer>().enabled = false;
								
								duraBigPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    	duraBigPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
								
								libButtonCheck[i].SetActive(true);
							}
							else
							{
								duraSmallPlane.SetActive(true);
								duraBigPlane.SetActive(false);
								duraFishModel.GetComponent<Renderer>().enabled = true;
								
								duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    	duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
								
								libButtonCheck[i].SetActive(true);
							}
							
						}
					}
					else if(i == 3)
					{
						if(lastLibChecked[i] == true)
						{
							if(libNo[i] == 65 || libNo[i] == 71)
							{
								duraSmallPlane.SetActive(false);
								duraBigPlane.SetActive(true);
								duraFishModel.GetComponent<Renderer>().enabled = false;
								
								duraBigPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    	duraBigPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
								
								libButtonCheck[i].SetActive(true);
							}
							else
							{
								duraSmallPlane.SetActive(true);
								duraBigPlane.SetActive(false);
								duraFishModel.GetComponent<Renderer>().enabled = true;
								
								duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    	duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
								
								libButtonCheck[i].SetActive(true);
							}	
						}
					}
				}
                
				// Blinds and name labels follow the refilled duraData counts, and buttons are
				// hidden for empty slots.
				this.BlindOrShow();
				
				for (int i = 0; i < 6; i++)
				{
					if(this.libNo[i] != 0)
					{
						this.libButton[i].SetActive(true);
					}
					else
					{
						this.libButton[i].SetActive(false);
					}
				}
				
				yield return new WaitForSeconds(0);
				StopCoroutine("LibPlus");
				
			}
		}
	}
	
	private IEnumerator LibMinus()
	{
		bool checkMinus = false;
		
		// Same guards as LibPlus: no animation playing and no detail view open.
		if(!libPageAnim.isPlaying)
		{
			if(!LibPosiCheck)
			{
				// ページ戻るSE
				SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
				
				// 点滅ライン格納用初期化
				for(int i = 0; i < 6; i++)
				{
					lastLibChecked[i] = false;
				}
				
				// 標本ページ戻し処理
				if(libraryPage <= libMaxPage - 1 && libraryPage > 1 && checkMinus == false)
				{
					libraryPage --;
					libPageAnim.Play("Library_Page_Position_Return");
					checkMinus = true;
				}
				else if(libraryPage == 1 && checkMinus == false)
				{
					libraryPage = libMaxPage;
					libPageAnim.Play("Library_Page_Position_Return");
					checkMinus = true;
				}
				else if(libraryPage == libMaxPage && checkMinus == false)
				{
					libraryPage --;
					libPageAnim.Play("Library_Page_Position_Return");
					checkMinus = true;
				}
				
				// 待ちを入れるとアニメーションがスムーズになる
				yield return new WaitForSeconds(0.05f);
				
				// 標本データ初期化
				for(int i = 0; i < 6; i++)
				{
					libNo[i] = 0;
				}
				
				// The wait before this is shorter than in LibPlus. From here on the refresh
				// repeats LibPlus step for step.
				for (int i = libNo.Length - 1; i >= 0; i--)
				{
					int id = libraryPage * 6 + (i - 5);
						
					if(id < Consts.DuraDataKindNum)
					{
						libNo[i] = id;
					}
				}
				
				for (int i = 0; i < 6; i++)
				{
					int texId = 0;
					foreach (DuraData dura in GlobalData.duraData)
					{
						if (dura.no == libNo[i])
						{
							texId = dura.texId;
							break;
						}
					}
					
					libButtonCheck[i].SetActive(false);
					
					libSprite[i].atlas = this.atlas[this.GetAtlasIndex(texId)];
					libSprite[i].spriteName = string.Empty + libNo[i];
					
					duraData[i] = this.GetDuraData(GlobalData.duraData, libNo[i]);
					libLabel[i].text = duraData[i].name;
					
					this.lineFrame[i].color = this.GetLineColor(duraData[i].locationId);
					this.libNumLabel[i].text = duraData[i].getCount.ToString();
				}
				
				// デカい標本格納場所
				for (int i = 0; i < 6; i++)
				{
					if(i != 1 && i != 2 && i != 3)
					{
						if(lastLibChecked[i] == true)
						{
							duraSmallPlane.SetActive(true);
							duraBigPlane.SetActive(false);
							duraFishModel.GetComponent<Renderer>().enabled = true;
							
							duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
							
							libButtonCheck[i].SetActive(true);
							
						}
					}
					else if(i == 1)
					{
						if(lastLibChecked[i] == true)
						{
							if(libNo[i] == 69 || libNo[i] == 135)
							{
								duraSmallPlane.SetActive(false);
								duraBigPlane.SetActive(true);
								duraFishModel.GetComponent<Renderer>().enabled = false;
								
								duraBigPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    	duraBigPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
							
								libButtonCheck[i].SetActive(true);
							}
							else
							{
								duraSmallPlane.SetActive(true);
								duraBigPlane.SetActive(false);
								duraFishModel.GetComponent<Renderer>().enabled = true;
								
								duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    	duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
								
								libButtonCheck[i].SetActive(true);
							}
							
						}
					}
						
					else if(i == 2)
					{
						if(lastLibChecked[i] == true)
						{
							if(libNo[i] == 70 || libNo[i] == 136)
							{
								duraSmallPlane.SetActive(false);
								duraBigPlane.SetActive(true);
								duraFishModel.GetComponent<Renderer>().enabled = false;
								
								duraBigPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    	duraBigPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
								
								libButtonCheck[i].SetActive(true);
							}
							else
							{
								duraSmallPlane.SetActive(true);
								duraBigPlane.SetActive(false);
								duraFishModel.GetComponent<Renderer>().enabled = true;
								
								duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    	duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
								
								libButtonCheck[i].SetActive(true);
							}
							
						}
					}
					else if(i == 3)
					{
						if(lastLibChecked[i] == true)
						{
							if(libNo[i] == 65 || libNo[i] == 71)
							{
								duraSmallPlane.SetActive(false);
								duraBigPlane.SetActive(true);
								duraFishModel.GetComponent<Renderer>().enabled = false;
								
								duraBigPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    	duraBigPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
								
								libButtonCheck[i].SetActive(true);
							}
							else
							{
								duraSmallPlane.SetActive(true);
								duraBigPlane.SetActive(false);
								duraFishModel.GetComponent<Renderer>().enabled = true;
								
								duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[i].atlas;                        	
						    	duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[i].spriteName;
								
								libButtonCheck[i].SetActive(true);
							}	
						}
					}
				}
                
				this.BlindOrShow();
				
				for (int i = 0; i < 6; i++)
				{
					if(this.libNo[i] != 0)
					{
						this.libButton[i].SetActive(true);
					}
					else
					{
						this.libButton[i].SetActive(false);
					}
				}
				
				yield return new WaitForSeconds(0);
				StopCoroutine("LibMinus");
				
			}
		}
	}
	
	#region Color 関数
	/// <summary>
	/// Maps a location to the slot's frame colour as opaque RGBA bytes. Any unlisted location gets
	/// black, so the initial white is always replaced.
	/// </summary>
	private Color GetLineColor(Enums.Location locationId)
	{
		Color color = Color.white;
        
        if (locationId == Enums.Location.Shinbashi)
        {
            color = ColorHelper.RGBA2Color(204, 0, 0, 255);
        }
        else if (locationId == Enums.Location.Kaigishitu)
        {
            color = ColorHelper.RGBA2Color(12, 0, 204, 255);
        }
        else if (locationId == Enums.Location.Kabunushisoukai)
        {
            color = ColorHelper.RGBA2Color(0, 255, 65, 255);
        }
        else if (locationId == Enums.Location.Kokkaigizidou)
        {
            color = ColorHelper.RGBA2Color(243, 152, 0, 255);
        }
        else
        {
        	 color = ColorHelper.RGBA2Color(0, 0, 0, 255);
        }
        
        return color;
	}
	
	/// <summary>
	/// Picks which of the four atlases holds a texture id, using the Consts rarity ranges: common
	/// gives 0, rare 1, and the two S-rare ranges 2 and 3. An id in no range falls back to atlas 0.
	/// </summary>
	private int GetAtlasIndex(int libID)
	{
		int n = 0;
		
		if (libID >= Consts.RarityTexIdCommonMin && libID <= Consts.RarityTexIdCommonMax)
			n = 0;
		else if (libID >= Consts.RarityTexIdRareMin && libID <= Consts.RarityTexIdRareMax)
			n = 1;
		else if (libID >= Consts.RarityTexIdSRareMin && libID <= Consts.RarityTexIdSRareMax)
			n = 2;
		else if (libID >= Consts.RarityTexIdSRare2Min && libID <= Consts.RarityTexIdSRare2Max)
			n = 3;
		
		return n;
	}
	#endregion
	
	// IDが一緒データアタッチ
	private DuraData GetDuraData(List<DuraData> list, int id)
	{
		// Returns a new object filled by SetDuraData from the first entry whose no equals id, or
		// left as constructed when none matches. Callers therefore never get null, and never get
		// the list entry itself.
		DuraData duraData = new DuraData();

		foreach (DuraData duraD in list)
		{
			if (id == duraD.no)
			{
				duraData.SetDuraData(duraD);
				break;
			}
		}
		return duraData;
	}
	
	/// <summary>
	/// Shows the blind and hides the name for slots with count 0, and does the opposite for any
	/// other count. It updates only slots whose number is below Consts.DuraDataKindNum.
	/// </summary>
	private void BlindOrShow()
	{
		// duradata[] 取ってきた数値が6個になっている
		int[] libCount = new int[6];
		
		for (int i = 0; i < 6; i++)
		{
			if(this.libNo[i] < Consts.DuraDataKindNum)
			{
				libCount[i] = this.duraData[i].getCount;
				this.GetGameObj(libCount[i], i);
			}
		}
	}
	
	// オブジェクト切り替わり 標本発見&未発見
	private void GetGameObj(int lib, int index)
	{
		// 発見時
		if (lib != 0)
		{
			libBlind[index].SetActive(false);
			libNameLabel[index].SetActive(true);
		}
		// 未発見時
		else
		{
			// 標本発見&未発見
			libBlind[index].SetActive(true);
			libNameLabel[index].SetActive(false);
		}
	}

	// ☆標本ポジションイベント
	void LibPosi()
	{
		// Opens the detail view for the specimen in pushID, which a Ka handler sets when a
		// discovered slot is tapped.
		DebugUtils.Log ("A押され");
		
		string comment = string.Empty;
		string rewardComment = string.Empty;
		
		commentLabel.text = comment;
		rewardCommentLabel.text = rewardComment;
		
		DuraData dura = new DuraData();
		
		// Finds the entry for pushID. If none matches, dura stays as constructed.
		foreach (DuraData duraD in GlobalData.duraData)			
		{
			if(pushID == duraD.no)
			{
				dura.SetDuraData(duraD);
				break;
			}
		}
		
		if(dura != null)
		{
			comment = dura.description;
			// GetRewardText also sets isMaster through ref, which CommonAreaUpdate reads to choose
			// rainbow or white text.
			rewardComment = dura.GetRewardText(ref isMaster);
			
			// Restarts the colour cycle at hue 0, with saturation, value and alpha at 1, for each
			// opened entry.
			hue = 0.0f;
		    sat = 1.0f;
		    val = 1.0f;
		    alpha = 1.0f;
		}
		
		commentLabel.text = comment;
		rewardCommentLabel.text = rewardComment;	
		
		
		// ポジション発動したら
		for(int i = 0; i < 6; i++)
		{
			libButtonCheck[i].SetActive(false);	
		}
		
		// Only the slot last picked shows its check mark.
		for(int i = 0; i < 6; i++)
		{
			if(lastLibChecked[i] == true)
			{			
				libButtonCheck[i].SetActive(true);
			}
		}
		
		// Setting LibPosiCheck blocks page turns and starts the reward colour update until
		// LibPosiReturn clears it.
		if(LibPosiCheck == false)
		{
			LibPosiCheck = true;
		}
	}
	
	// 標本戻る
	void ReturnLibrary()
	{
		// 戻るボタンSE
		SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Modoru);
	}
	
	// 標本ポジション戻るイベント
	void LibPosiReturn()
	{
		// Closing the view blanks both comments and clears LibPosiCheck so page turns work again.
		// lastLibChecked is kept, so the picked slot stays marked.
		commentLabel.text = string.Empty;
		rewardCommentLabel.text = string.Empty;
		
		// ポジションを戻したら
		if (LibPosiCheck == true) {
			LibPosiCheck = false;
		}
	}
	
	/// 標本選択ボタン
	
	// 左上 How1標本
	void Ka001()
	{
		// Undiscovered specimens (count 0) can't be picked, and pushID is left as it was.
		if(duraData[(int) Page.Page1].getCount == 0)
		{
			return;
		}
		
		// 標本ボタンのIDを取得する
		pushID = libNo[(int) Page.Page1];
				
		// 標本ボタンSE（PU）
		if(lastLibChecked != null)
		{
			// In slots 0 and 1 the sound plays on every tap, even on a slot already picked. The
			// plane is reloaded only when this slot wasn't picked yet.
			SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);

			// デカい標本格納場所
			if(lastLibChecked[(int) Page.Page1] == false)
			{
				duraSmallPlane.SetActive(true);
				duraBigPlane.SetActive(false);
				duraFishModel.GetComponent<Renderer>().enabled = true;
				
				duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[(int) Page.Page1].atlas;                        	
			    duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[(int) Page.Page1].spriteName;
				
				// Marks this slot as the only one picked, which LibPosi reads.
				for (int i = 0; i < 6; i++)
				{
					if(i == (int) Page.Page1)
					{
						lastLibChecked[i] = true;
					}
					else
					{
						lastLibChecked[i] = false;
					}
				}            		
			}       
		}
	}
	
	// 右上 How2標本
	void Ka002()
	{
		if(duraData[(int) Page.Page2].getCount == 0)
		{
			return;
		}
		
		// 標本ボタンのIDを取得する
		pushID = libNo[(int) Page.Page2];
				
		// 標本ボタンSE（PU）
		if (lastLibChecked != null)
		{
			SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
			
			// デカい標本格納場所
			if(lastLibChecked[(int) Page.Page2] == false)
			{
				duraSmallPlane.SetActive(true);
				duraBigPlane.SetActive(false);
				duraFishModel.GetComponent<Renderer>().enabled = true;
				
				duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[(int) Page.Page2].atlas;                        	
			    duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[(int) Page.Page2].spriteName;
				
				for (int i = 0; i < 6; i++)
				{
					if(i == (int) Page.Page2)
					{
						lastLibChecked[i] = true;
					}
					else
					{
						lastLibChecked[i] = false;
					}
				}            		
			}
			
		}
	}
	
	// 左中央 大 How3標本
	void Ka003()
	{
		if(duraData[(int) Page.Page3].getCount == 0)
		{
			return;
		}
		
		// 標本ボタンのIDを取得する
		pushID = libNo[(int) Page.Page3];
				
		// 標本ボタンSE（PU）
		if (lastLibChecked != null)
		{
			// From this slot on, tapping the slot already picked is silent and changes nothing but
			// pushID.
			if(lastLibChecked[2] == false)
			{
				SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);

				// デカい標本格納場所
				if(libNo[(int) Page.Page3] == 69 || libNo[(int) Page.Page3] == 135)
				{
					duraSmallPlane.SetActive(false);
					duraBigPlane.SetActive(true);
					duraFishModel.GetComponent<Renderer>().enabled = false;
					
					duraBigPlane.GetComponent<UISprite>().atlas = libSprite[(int) Page.Page3].atlas;; 
			    	duraBigPlane.GetComponent<UISprite>().spriteName = libSprite[(int) Page.Page3].spriteName;
				}
				else
				{
					duraSmallPlane.SetActive(true);
					duraBigPlane.SetActive(false);
					duraFishModel.GetComponent<Renderer>().enabled = true;
					
					duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[(int) Page.Page3].atlas;                        	
			    	duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[(int) Page.Page3].spriteName;
				}
				
				for (int i = 0; i < 6; i++)
				{
					if(i == (int) Page.Page3)
					{
						lastLibChecked[i] = true;
					}
					else
					{
						lastLibChecked[i] = false;
					}
				}           		
			}
		}
	}
	
	// 右中央 大 How4標本
	void Ka004()
	{
		if(duraData[(int) Page.Page4].getCount == 0)
		{
			return;
		}
		
		// 標本ボタンのIDを取得する
		pushID = libNo[(int) Page.Page4];
				
		// 標本ボタンSE（PU）
		if (lastLibChecked != null)
		{
			if(lastLibChecked[3] == false)
			{
				SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);

				// デカい標本格納場所
				if(libNo[(int) Page.Page4] == 70 || libNo[(int) Page.Page4] == 136)
				{
					duraSmallPlane.SetActive(false);
					duraBigPlane.SetActive(true);
					duraFishModel.GetComponent<Renderer>().enabled = false;
					
					duraBigPlane.GetComponent<UISprite>().atlas = libSprite[(int) Page.Page4].atlas;; 
			    	duraBigPlane.GetComponent<UISprite>().spriteName = libSprite[(int) Page.Page4].spriteName;
				}
				else
				{
					duraSmallPlane.SetActive(true);
					duraBigPlane.SetActive(false);
					duraFishModel.GetComponent<Renderer>().enabled = true;
					
					duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[(int) Page.Page4].atlas;                        	
			    	duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[(int) Page.Page4].spriteName;
				}
				
				for (int i = 0; i < 6; i++)
				{
					if(i == (int) Page.Page4)
					{
						lastLibChecked[i] = true;
					}
					else
					{
						lastLibChecked[i] = false;
					}
				}
				
			}
		}
	}
	
	// 左下 How5標本
	void Ka005()
	{
		if(duraData[(int) Page.Page5].getCount == 0)
		{
			return;
		}
		
		// 標本ボタンのIDを取得する
		pushID = libNo[(int) Page.Page5];
				
		// 標本ボタンSE（PU）
		if (lastLibChecked != null)
		{
			if(lastLibChecked[4] == false)
			{
				SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);

				// デカい標本格納場所
				if(libNo[(int) Page.Page5] == 65 || libNo[(int) Page.Page5] == 71)
				{
					duraSmallPlane.SetActive(false);
					duraBigPlane.SetActive(true);
					duraFishModel.GetComponent<Renderer>().enabled = false;
					
					duraBigPlane.GetComponent<UISprite>().atlas = libSprite[(int) Page.Page5].atlas;; 
			    	duraBigPlane.GetComponent<UISprite>().spriteName = libSprite[(int) Page.Page5].spriteName;
				}
				else
				{
					duraSmallPlane.SetActive(true);
					duraBigPlane.SetActive(false);
					duraFishModel.GetComponent<Renderer>().enabled = true;
					
					duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[(int) Page.Page5].atlas;                        	
			    	duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[(int) Page.Page5].spriteName;
				}
				
				for (int i = 0; i < 6; i++)
				{
					if(i == (int) Page.Page5)
					{
						lastLibChecked[i] = true;
					}
					else
					{
						lastLibChecked[i] = false;
					}
				}            		
			}
		}
	}
	
	// 右下 How6標本
	void Ka006()
	{
		if(duraData[(int) Page.Page6].getCount == 0)
		{
			return;
		}
		
		// 標本ボタンのIDを取得する
		pushID = libNo[(int) Page.Page6];
				
		// 標本ボタンSE（PU）
		if (lastLibChecked != null)
		{
			// As in slots 2 to 4, a repeated tap is silent; unlike them, this slot always uses the
			// small plane.
			if(lastLibChecked[5] == false)
			{
				SoundManager.Instance.PlaySE((int)Enums.SoundListSE.Kettei);
				
				// デカい標本格納場所
				duraSmallPlane.SetActive(true);
				duraBigPlane.SetActive(false);
				duraFishModel.GetComponent<Renderer>().enabled = true;
				
				duraSmallPlane.GetComponent<UISprite>().atlas = libSprite[(int) Page.Page6].atlas;                        	
			    duraSmallPlane.GetComponent<UISprite>().spriteName = libSprite[(int) Page.Page6].spriteName;
				
				for (int i = 0; i < 6; i++)
				{
					if(i == (int) Page.Page6)
					{
						lastLibChecked[i] = true;
					}
					else
					{
						lastLibChecked[i] = false;
					}
				}           		
			}
		}
	}
	
		
	#endregion
	
	#region Abstract Functions

	/// <summary>
	/// Overrides required by the base scene. Only GetTextureManagerMode returns a value on this
	/// screen.
	/// </summary>
	protected override void CommonAreaDraw(Rect areaRect)
	{

	}

	protected override void PreWindowDraw(Rect areaRect)
	{

	}

	protected override void ForegroundScreenDraw()
	{

	}

	protected override void DrawTextField(Rect areaRect)
	{

	}

	protected override void OnScreenEffectFinish()
	{

	}

	protected override TextureManager.Mode GetTextureManagerMode()
	{
		return TextureManager.Mode.Library;
	}

	#endregion
}
