using UnityEngine;

/// <summary>
/// 共通のGUIレイアウト・処理を管理するクラス
/// </summary>
public class CommonGUI : GUIHelper
{
	// X座標 ボタン左位置補正値
	public const float PosXBtnLeftHosei = -1.3f;
	
	// X座標 ボタン右位置補正値
	public const float PosXBtnRightHosei = 0.3f;
	
	/// <summary>
	/// 位置取得　ボタン複数用補正値
	/// </summary>
	private const float PosXBtnComp = 12.0f;
	
	/// <summary>
	/// ボタン
	/// </summary>
	/// <param name="position">座標</param>
	/// <param name="text">テキスト</param>
	/// <param name="seId">SEのID</param>
	/// <returns>クリック結果</returns>
	public static bool Button(Rect position, string text, SE.ID seId)
	{
		// クリック処理
		bool isClick = Button(position, text, null ,0.0f);
		
		// クリックしていた場合
		if (isClick)
		{
			// SEを鳴らす
			SE.Play(seId);
		}
		// The text overload passes no image and a zero alpha, so the sound plays here only when
		// the inner call reports a click.
		return isClick;
	}
	
	/// <summary>
	/// ボタン
	/// </summary>
	/// <param name="position">座標</param>
	/// <param name="imageOff">表示画像OFF</param>
	/// <param name="imageOn">表示画像ON</param>
	/// <param name="imageHover">表示画像Hover</param>
	/// <param name="isDisable">無効</param>
	/// <param name="buttonEffectType">ボタンエフェクトの種類</param>
	/// <param name="seId">SEのID</param>
	/// <param name="color">色</param>
	/// <param name="isHover">マウスカーソル乗せてる  true:on, false:off</param>
	/// <param name="isDispLimit">一時的に表示制限したい場合</param>
	/// <param name="isRange">true:位置指定範囲の表示, false:範囲外時位置補正して表示</param>
	/// <param name="isOutRangeTop">isDispLimit = true and isRange = falseのとき true:上,  false:下 領域外に合わせて補正（制限外へは表示をしない）</param>
	/// <param name="rangeHeight">指定位置からの高さ</param>
	/// <param name="rolloverAlpha">ロールオーバー時のアルファ値</param>
	/// <returns>クリック結果</returns>
	public static bool Button( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, bool isDisable, bool isHoverPileup, GUIHelper.ButtonEffectType buttonEffectType, SE.ID seId, Color color ,ref bool isHover, bool isDispLimit, bool isRange, bool isOutRangeTop, float rangeHeight, float rolloverAlpha )
	{
		// クリック処理
		bool isClick = false;

		// ボタンエフェクト処理（画像が無い場合はエフェクトなし）
		if(imageOff == null && imageOn == null && imageHover == null)
		{
			// With no image there is nothing for the press effect to animate, so the button falls
			// back to the plain immediate click path instead of waiting on an effect that would
			// never start.
			buttonEffectType = GUIHelper.ButtonEffectType.None;
		}

		// 描画する場所を決める
		Rect displayPos = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		// Draw area rules: without a limit, or when the button lies inside the limited range, the
		// full rect is used; otherwise the part outside the range is cut off from the top or the
		// bottom.
		if(!isDispLimit || (isDispLimit && isRange) )
		{
			displayPos = position;
		}else if(isDispLimit && !isRange && isOutRangeTop)
		{
			// Cut from the top: e.g. a rect at y 100 with height 60 and rangeHeight 20 becomes y
			// 120, height 40, so only the lower part stays hit-testable.
			displayPos.Set(position.x, position.y+rangeHeight, position.width, position.height-rangeHeight);
		}else if(isDispLimit && !isRange && !isOutRangeTop)
		{
			// Cut from the bottom: y stays, height shrinks by rangeHeight, e.g. 60 - 20 = 40. A
			// rangeHeight at or above the height leaves a zero or negative height that no point
			// can hit.
			displayPos.Set(position.x, position.y, position.width, position.height-rangeHeight);
		}	
		
		// 絶対座標に変換
		Rect absPosition = GUIHelper.GetAbsPosition(displayPos);

		// ボタンを登録してボタン番号を取得
		int buttonId = GUIHelper.AddNewButton(absPosition);
		
		// タッチ位置取得
		float mousePosX = InputHelper.GetMousePositionX();
		// Both coordinates are read once per call so the up test, the down test and the hover
		// state all judge the same cursor position.
		float mousePosY = InputHelper.GetMousePositionY();		
		
		// タッチアップ（ダウンしたボタンと同じ場合のみ）
		if (InputHelper.GetMouseButtonUpForButton() && !GUIHelper.isAllButtonDisable
				&& RectHelper.IsCollisionToPoint(absPosition, mousePosX, mousePosY) && GUIHelper.touchDownButtonRect == absPosition
				&& GUIHelper.touchDownButtonId == buttonId && InputHelper.CanButtonPush())
		{
			// 有効の場合
			if (!isDisable)
			{
				// Up処理をしたら処理されないようにする（ダブルクリックが起きないようにするため）
				InputHelper.SetMouseButtonUpForButton(false);
				
				// ボタンエフェクト：Waitタイプの場合
				if (BtnEffectManager.IsInit() && buttonEffectType == GUIHelper.ButtonEffectType.Wait)
				{
					// ボタンエフェクト開始
					BtnEffectManager.Start(GUIHelper.GetAbsPositionBtnEffect(displayPos), imageOff, imageOn);
					
					// アップ検知しないようにする
					GUIHelper.touchDownButtonId = -1;

					// ボタンエフェクト中のID保持
					GUIHelper.pushDownButtonId = buttonId;
					// The click is not reported now; it is held by id and rect and confirmed only
					// when the effect finishes, in a later call for this same button.
					GUIHelper.pushDownButtonRect = absPosition;
				}
				// ボタンエフェクト：Fastタイプの場合
				else if (BtnEffectManager.IsInit() && buttonEffectType == GUIHelper.ButtonEffectType.Fast)
				{
					// ボタンエフェクト開始
					BtnEffectManager.Start(GUIHelper.GetAbsPositionBtnEffect(displayPos), imageOff, imageOn);
					
					// アップ検知しないようにする
					GUIHelper.touchDownButtonId = -1;
					
					// クリック確定
					isClick = true;
				}
				else
				{
					// アップ検知しないようにする
					GUIHelper.touchDownButtonId = -1;
					
					// クリック確定
					isClick = true;
				}
				
				// クリックSEを鳴らす
				SE.Play(seId);
			}
			else
			{
				// 無効時のSEを鳴らす
				SE.Play(SE.ID.MenuDisable);
			}
		}
		
		// ダウンの領域に入っているか
		if (InputHelper.GetMouseButtonDown())
		{
			// ボタンエフェクト中でない場合
			if (!(BtnEffectManager.IsEffect() && buttonEffectType == GUIHelper.ButtonEffectType.Wait))
			{
				// 全ボタン無効でなく、領域内かどうか
				if (!GUIHelper.isAllButtonDisable && RectHelper.IsCollisionToPoint(absPosition, mousePosX, mousePosY))
				{
					// ダウンしたボタンケア
					GUIHelper.touchDownButtonId = buttonId;
					// Both id and rect are stored so a release only counts on the exact button
					// pressed; an id alone could match a different button whose id happened to be
					// reused.
					GUIHelper.touchDownButtonRect = absPosition;
				}
			}
		}
		
		// ボタンエフェクト完了検知
		if(GUIHelper.pushDownButtonId == buttonId && BtnEffectManager.IsEffectFinish())
		{
			// ボタンエフェクト中にクリックしたボタンの終了を設定
			GUIHelper.pushDownButtonId = -1;
	
			// 座標が一致していたら
			if(GUIHelper.pushDownButtonRect == absPosition)
			{
				// クリック確定
				isClick = true;
			}
		}

		// Touch開始したときのボタンにタッチしている = ダウン中
		isHover = false;
		// Hover here means the pointer went down on this button, not that it merely passes over
		// it.
		if (GUIHelper.touchDownButtonId == buttonId)
		{
			isHover = true;
		}
		// ホバーIDの描画処理Off
		if (isHover)
		{
			// Hover is drawn one frame late: this frame records the id, and the image changes only
			// if the previous frame already held it, so a press shows no hover on its first frame.
			GUIHelper.hoverNowFrameButtonId = buttonId;
			if (GUIHelper.hoverPreFrameButtonId != buttonId)
			{
				isHover = false;
			}
		}
		
		// 表示する画像を決める
		Texture2D image = imageOff;
		// A disabled button always shows imageOff; no hover or pressed image is chosen.
		if (!isDisable)
		{
			// 普通のボタンの場合
			if (!isHoverPileup)
			{
				// Replace mode swaps the whole image; pile-up mode instead overlays imageHover
				// later at rolloverAlpha.
				if (isHover && imageHover != null)
				{
					image = imageHover;
				}
			}

			// On-Offを動くのである場合
			if (buttonId == GUIHelper.touchDownPreFrameButtonId && imageOn != null && buttonEffectType == ButtonEffectType.None)
			{
				// The pressed image is shown only with no effect type, because Wait and Fast hand
				// the pressed look to the effect manager.
				image = imageOn;
			}
		}
		
		// ボタン描画
		if (image != null)
		{
			// ボタンエフェクト中の場合
			if (BtnEffectManager.IsEffect(GUIHelper.GetAbsPositionBtnEffect(displayPos), imageOff, imageOn))
			{
				// ボタンエフェクト用の位置取得
				GUIHelper.DrawTexture(BtnEffectManager.GetButtonPosition(position), image, isDisable, color);
			}
			else
			{
				// 通常描画（第１引数は、本当のRect位置を指定しなければならない）Out : position, In : displayPos
				GUIHelper.DrawTexture(position, image, isDisable, color);
			}
		}

		// ボタンエフェクト中でない場合
		if(!BtnEffectManager.IsEffect(GUIHelper.GetAbsPositionBtnEffect(displayPos), imageOff, imageOn) && !isDisable)
		{
			// かぶせるタイプの場合&&押されてる場合
			if(isHoverPileup)
			{
				if (isHover && imageHover != null)
				{
					// Drawn on top of the base image so the base stays visible through the
					// semi-transparent hover layer.
					GUIHelper.DrawTexture(position, imageHover, rolloverAlpha);
				}
			}
		}
		
		// 画面エフェクト中の場合
		if (ScreenEffectManager.IsEffect())
		{
			// クリック結果をないものとする
			isClick = false;
		}
			
		// A click is dropped while a screen effect runs, but the sound and the reset of the down
		// id have already happened above.
		return isClick;
	}

	// Default rolloverAlpha : 0.25
	public static bool Button( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, bool isDisable, bool isHoverPileup, GUIHelper.ButtonEffectType buttonEffectType, SE.ID seId, Color color ,ref bool isHover, bool isDispLimit, bool isRange, bool isOutRangeTop, float rangeHeight )
	{
		// Adds the default hover overlay alpha of 0.25 and forwards every other value unchanged.
		float rolloverAlpha = 0.25f;
		return Button(position, imageOff, imageOn, imageHover, isDisable, isHoverPileup, buttonEffectType, seId, color ,ref isHover, isDispLimit, isRange, isOutRangeTop, rangeHeight, rolloverAlpha);
	}

	// Default isDispLimit : false, isRange : false, isOutRangeTop : false, rangeHeigth = position.height
	public static bool Button( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, bool isDisable, bool isHoverPileup, GUIHelper.ButtonEffectType buttonEffectType, SE.ID seId, Color color ,ref bool isHover)
	{
		bool isDispLimit = false;
		bool isRange = false;
		bool isOutRangeTop = false;
		// rangeHeight is unused while isDispLimit is false, so the full height is only a
		// placeholder value.
		float rangeHeight = position.height;
		float rolloverAlpha = 0.25f; 
		return Button(position, imageOff, imageOn, imageHover, isDisable, isHoverPileup, buttonEffectType, seId, color ,ref isHover, isDispLimit, isRange, isOutRangeTop, rangeHeight, rolloverAlpha);
	}
	
	// Default isDispLimit : false, isRange : false, isOutRangeTop : false, rangeHeigth = position.height
	public static bool Button( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, bool isDisable, bool isHoverPileup, GUIHelper.ButtonEffectType buttonEffectType, SE.ID seId, Color color)
	{
		// A local isHover is needed for the ref parameter; its result is thrown away.
		bool isHover = false;
		bool isDispLimit = false;
		bool isRange = false;
		bool isOutRangeTop = false;
		float rangeHeight = position.height;
		float rolloverAlpha = 0.25f; 
		return Button(position, imageOff, imageOn, imageHover, isDisable, isHoverPileup, buttonEffectType, seId, color ,ref isHover, isDispLimit, isRange, isOutRangeTop, rangeHeight, rolloverAlpha);
	}
	
	// Default isHover : false, isDispLimit : false, isRange : false, isOutRangeTop : false, rangeHeigth = position.height
	public static bool Button( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, bool isDisable, bool isHoverPileup, GUIHelper.ButtonEffectType buttonEffectType, SE.ID seId, float rolloverAlpha)
	{
		bool isHover = false;
		bool isDispLimit = false;
		bool isRange = false;
		bool isOutRangeTop = false;
		float rangeHeight = position.height; 
		// Color defaults to white, so the images draw untinted.
		return Button(position, imageOff, imageOn, imageHover, isDisable, isHoverPileup, buttonEffectType, seId, Color.white ,ref isHover, isDispLimit, isRange, isOutRangeTop, rangeHeight, rolloverAlpha);
	}
	
	// Default isHover : false, isDispLimit : false, isRange : false, isOutRangeTop : false, rangeHeigth = position.height, rolloverAlpha : 0.25, Color : Color.white
	public static bool Button( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, bool isDisable, bool isHoverPileup, GUIHelper.ButtonEffectType buttonEffectType, SE.ID seId)
	{
		// デフォルト
		bool isHover = false;
		bool isDispLimit = false;
		bool isRange = false;
		bool isOutRangeTop = false;
		float rangeHeight = position.height; 
		float rolloverAlpha = 0.25f;
		
		return Button(position, imageOff, imageOn, imageHover, isDisable, isHoverPileup, buttonEffectType, seId, Color.white ,ref isHover, isDispLimit, isRange, isOutRangeTop, rangeHeight, rolloverAlpha);
	}

	// Default isHover : false, isDispLimit : false, isRange : false, isOutRangeTop : false, rangeHeigth = position.height, rolloverAlpha : 0.25, ButtonEffectType : Wait, Color : Color.white
	public static bool Button(Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, bool isDisable, bool isHoverPileup, SE.ID seId)
	{
		// デフォルト
		bool isHover = false;
		bool isDispLimit = false;
		bool isRange = false;
		bool isOutRangeTop = false;
		float rangeHeight = position.height;
		float rolloverAlpha = 0.25f;

		// Without an effect type this overload defaults to Wait, so a click is reported only after
		// the press effect ends, not on the release frame.
		return Button(position, imageOff, imageOn, imageHover, isDisable, isHoverPileup, GUIHelper.ButtonEffectType.Wait, seId, Color.white, ref isHover, isDispLimit, isRange, isOutRangeTop, rangeHeight, rolloverAlpha);
	}

	// Default isHover : false, isDispLimit : false, isRange : false, isOutRangeTop : false, rangeHeigth = position.height, rolloverAlpha : 0.25, ButtonEffectType : Wait, Color : Color.white
	public static bool Button( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, bool isDisable, SE.ID seId)
	{
		// デフォルト
		bool isHover = false;
		bool isDispLimit = false;
		bool isRange = false;
		bool isOutRangeTop = false;
		float rangeHeight = position.height; 
		float rolloverAlpha = 0.25f;
		
		// Hover images here replace the base image instead of overlaying it.
		return Button(position, imageOff, imageOn, imageHover, isDisable, false, GUIHelper.ButtonEffectType.Wait, seId, Color.white ,ref isHover, isDispLimit, isRange, isOutRangeTop, rangeHeight, rolloverAlpha);
	}

	// Default isHover : false, isDispLimit : false, isRange : false, isOutRangeTop : false, rangeHeigth = position.height, rolloverAlpha : 0.25, ButtonEffectType : Wait, Color : Color.white
	public static bool Button( Rect position, Texture2D imageOff, Texture2D imageOn, Texture2D imageHover, SE.ID seId)
	{
		// デフォルト
		bool isHover = false;
		bool isDispLimit = false;
		bool isRange = false;
		bool isOutRangeTop = false;
		float rangeHeight = position.height; 
		float rolloverAlpha = 0.25f;
		
		// Always enabled; the button can never be shown as disabled through this overload.
		return Button(position, imageOff, imageOn, imageHover, false, false, GUIHelper.ButtonEffectType.Wait, seId, Color.white ,ref isHover, isDispLimit, isRange, isOutRangeTop, rangeHeight, rolloverAlpha);
	}

	// Default isHover : false, isDispLimit : false, isRange : false, isOutRangeTop : false, rangeHeigth = position.height, rolloverAlpha : 0.25, ButtonEffectType : Wait, Color : Color.white
	public static bool Button( Rect position, Texture2D imageOff, Texture2D imageOn, SE.ID seId)
	{
		// デフォルト
		bool isHover = false;
		bool isDispLimit = false;
		bool isRange = false;
		bool isOutRangeTop = false;
		float rangeHeight = position.height; 
		float rolloverAlpha = 0.25f;
		
		// No hover image, so this button only swaps between imageOff and imageOn.
		return Button(position, imageOff, imageOn, null, false, false, GUIHelper.ButtonEffectType.Wait, seId, Color.white ,ref isHover, isDispLimit, isRange, isOutRangeTop, rangeHeight, rolloverAlpha);
	}


	// Default isHover : false, isDispLimit : false, isRange : false, isOutRangeTop : false, rangeHeigth = position.height, rolloverAlpha : 0.25, ButtonEffectType : Wait
	public static bool Button( Rect position, Texture2D image, SE.ID seId ,Color color )
	{
		// デフォルト
		bool isHover = false;
		bool isDispLimit = false;
		bool isRange = false;
		bool isOutRangeTop = false;
		float rangeHeight = position.height; 
		float rolloverAlpha = 0.25f;
		
		// Single image with a tint; with no pressed image the Wait effect still runs if the effect
		// manager is ready.
		return Button(position, image, null, null, false, false, GUIHelper.ButtonEffectType.Wait, seId, color ,ref isHover, isDispLimit, isRange, isOutRangeTop, rangeHeight, rolloverAlpha);
	}
	
	// Default isHover : false, isDispLimit : false, isRange : false, isOutRangeTop : false, rangeHeigth = position.height, rolloverAlpha : 0.25, ButtonEffectType : Wait, Color : Color.white
	public static bool Button( Rect position, Texture2D image, SE.ID seId )
	{
		// デフォルト
		bool isHover = false;
		bool isDispLimit = false;
		bool isRange = false;
		bool isOutRangeTop = false;
		float rangeHeight = position.height; 
		float rolloverAlpha = 0.25f;
		
		// Single untinted image using the Wait effect.
		return Button(position, image, null, null, false, false, GUIHelper.ButtonEffectType.Wait, seId, Color.white ,ref isHover, isDispLimit, isRange, isOutRangeTop, rangeHeight, rolloverAlpha);
	}
	
	// Default isHover : false, isDispLimit : false, isRange : false, isOutRangeTop : false, rangeHeigth = position.height, rolloverAlpha : 0.25, ButtonEffectType : None, Color : Color.white
	public static bool Button( Rect position, SE.ID seId)
	{
		// デフォルト
		bool isHover = false;
		bool isDispLimit = false;
		bool isRange = false;
		bool isOutRangeTop = false;
		float rangeHeight = position.height; 
		float rolloverAlpha = 0.25f;
		
		// Nothing is drawn; the call only registers and tests an invisible hit area, and with no
		// image the effect type is None so clicks return on release.
		return Button(position, null, null, null, false, false, GUIHelper.ButtonEffectType.None, seId, Color.white ,ref isHover, isDispLimit, isRange, isOutRangeTop, rangeHeight, rolloverAlpha);
	}
	
	// X座標 ボタン一つの場合の場所取得
	public static float PosXBtnOne(Rect rect, Texture2D image)
	{
		// Left of a three-button row: one image width and a 12 gap left of the centred slot, e.g.
		// rect x 0, width 400, image 100 gives 150 - 100 - 12 = 38.
		float posX = rect.x + (rect.width - TextureHelper.GetTextureWidth(image)) / 2 - TextureHelper.GetTextureWidth(image) - PosXBtnComp;
		return posX;
	}
	
	// X座標 ボタン二つの場合の場所取得
	public static float PosXBtnTwo(Rect rect, Texture2D image)
	{
		// 中央にする
		float posX = rect.x + (rect.width- TextureHelper.GetTextureWidth(image)) / 2;
		// Middle slot: the image is centred, e.g. (400 - 100) / 2 = 150.
		return posX;
	}
	
	// X座標 ボタン三つの場合の場所取得
 	public static float PosXBtnThree(Rect rect, Texture2D image)
	{
		// Right slot: starts 12 past the centred image's right edge, e.g. (400 + 100) / 2 + 12 =
		// 262.
		float posX = rect.x + (rect.width + TextureHelper.GetTextureWidth(image)) / 2 + PosXBtnComp;
		return posX;
	}
	
	// X座標 ボタンLeftの場合の場所取得
	public static float PosXBtnLeft(Rect rect, Texture2D image)
	{
		// Left of a centred pair: starts 1.3 image widths left of the centre, e.g. 200 - 130 = 70
		// for a 100 wide image, leaving a 0.3 width gap to the right button.
		float posX = rect.x + rect.width / 2 + TextureHelper.GetTextureWidth(image) * PosXBtnLeftHosei;
		return posX;
	}
	
	// X座標 ボタンRightの場合の場所取得
	public static float PosXBtnRight(Rect rect, Texture2D image)
	{
		// Right of the pair: starts 0.3 widths right of the centre, e.g. 200 + 30 = 230, mirroring
		// the left button.
		float posX = rect.x + rect.width / 2 + TextureHelper.GetTextureWidth(image) * PosXBtnRightHosei;
		return posX;
	}
	
	// X座標 ボタンCenterの場合の場所取得
	public static float PosXBtnCenter(Rect rect, Texture2D image)
	{
		// Centre: half an image width left of the centre, e.g. 200 - 50 = 150.
		float posX = rect.x + rect.width / 2 + TextureHelper.GetTextureWidth(image) * -0.5f;
		return posX;
	}
	
	// Y座標 ボタンBottomの場合の場所取得
	public static float PosYBtnBottom(Rect rect, Texture2D image)
	{
		// Bottom row: the image's bottom sits 13 above the rect's bottom, e.g. y 0, height 300,
		// image 50 gives 237.
		float posY = rect.y + rect.height - TextureHelper.GetTextureHeight(image) - 13;
		return posY;
	}
	
	// Y座標 ボタンBottom2の場合の場所取得
	public static float PosYBtnBottom2(Rect rect, Texture2D image)
	{
		// Second row from the bottom: two heights plus two gaps up, e.g. 300 - (50 + 13) * 2 =
		// 174.
		float posY = rect.y + rect.height - (TextureHelper.GetTextureHeight(image) + 13) * 2;
		return posY;
	}

	//
	// 共通パラメータが決まってる場合
	//

	/// <summary>
	/// 位置：X座標 センター
	/// </summary>
	/// <param name="texWidth">テクスチャの長さ</param>
	/// <returns>指定のX座標</returns>
	public static float PosXCenter(float texWidth)
	{
		// Screen-relative defaults; the zero rect is ignored because isWindow is false.
		bool isInMenu = false;
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosXCenter(texWidth, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置：X座標 センター
	/// </summary>
	/// <param name="texWidth">テクスチャの長さ</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <returns>指定のX座標</returns>
	public static float PosXCenter(float texWidth, bool isInMenu)
	{
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosXCenter(texWidth, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置：X座標 センター
	/// </summary>
	/// <param name="texWidth">テクスチャの長さ</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のX座標</returns>
	public static float PosXCenter(float texWidth, bool isInMenu, bool isWindow, Rect windowRect)
	{
		// Screen centring uses a fixed width of 950, whose half is 475, e.g. a 100 wide image
		// starts at 425.
		float posX = 475.0f - texWidth / 2.0f;
		
		// メニュー画面内の場合
		if (isInMenu)
		{
			// Gives the same value as the default; the in-menu origin is 0 here.
			posX = 0.0f + (475.0f - texWidth / 2.0f);
		} 

		// ウィンドウ画面内の場合
		if (isWindow)
		{
			// Window centring wins over the menu flag since it is applied last, e.g. window x 100,
			// width 400, image 100 gives 250.
			posX = windowRect.x + (windowRect.width / 2.0f - texWidth / 2.0f);
		} 

		return posX;
	}
	
	/// <summary>
	/// 位置：Y座標　Center
	/// </summary>
	/// <param name="texHeight">テクスチャの高さ</param>
	/// <returns>指定のY座標</returns>
	public static float PosYCenter(float texHeight)
	{
		// Screen-relative defaults; the zero rect is ignored because isWindow is false.
		bool isInMenu = false;
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosYCenter(texHeight, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置：Y座標　Center
	/// </summary>
	/// <param name="texHeight">テクスチャの高さ</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <returns>指定のY座標</returns>
	public static float PosYCenter(float texHeight, bool isInMenu)
	{
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosYCenter(texHeight, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置：Y座標　Center
	/// </summary>
	/// <param name="texHeight">テクスチャの高さ</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のY座標</returns>
	public static float PosYCenter(float texHeight, bool isInMenu, bool isWindow, Rect windowRect)
	{
		// デフォルト
		float posY = 240.0f - texHeight / 2.0f;

		// ウィンドウ画面内の場合
		if (isWindow)
		{
			// Centres within the window's height, e.g. y 50, height 200, image 40 gives 130. The
			// default uses a fixed 480 high screen, half 240; isInMenu has no effect on Y.
			posY = windowRect.y + (windowRect.height / 2.0f - texHeight / 2.0f);
		} 

		return posY;
	}
	
	/// <summary>
	/// 位置：X座標 Left
	/// </summary>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のX座標</returns>
	public static float PosXLeft(float offsetX)
	{
		// Screen-relative defaults; the zero rect is ignored because isWindow is false.
		bool isInMenu = false;
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosXLeft(offsetX, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置：X座標 Left
	/// </summary>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のX座標</returns>
	public static float PosXLeft(float offsetX, bool isInMenu)
	{
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosXLeft(offsetX, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置：X座標 Left
	/// </summary>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のX座標</returns>
	public static float PosXLeft(float offsetX, bool isInMenu, bool isWindow, Rect windowRect)
	{
		// デフォルト
		float posX = offsetX;

		// メニュー画面内の場合
		if (isInMenu)
		{
			// Same as the default because the menu origin is 0.
			posX = 0.0f + offsetX;
		} 
		// ウィンドウ画面内の場合
		if (isWindow)
		{
			// The offset counts from the window's left edge.
			posX = windowRect.x + offsetX;
		} 

		return posX;
	}
	
	/// <summary>
	/// 位置：X座標 Right
	/// </summary>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のX座標</returns>
	public static float PosXRight(float texWidth, float offsetX)
	{
		// Screen-relative defaults; the zero rect is ignored because isWindow is false.
		bool isInMenu = false;
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosXRight(texWidth, offsetX, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置：X座標 Right
	/// </summary>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のX座標</returns>
	public static float PosXRight(float texWidth, float offsetX, bool isInMenu)
	{
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosXRight(texWidth, offsetX, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置：X座標 Right
	/// </summary>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のX座標</returns>
	public static float PosXRight(float texWidth, float offsetX, bool isInMenu, bool isWindow, Rect windowRect)
	{
		// デフォルト
		float posX = 950.0f - offsetX - texWidth;

		// メニュー画面内の場合
		if (isInMenu)
		{
			// Right alignment against the fixed 950 width, e.g. offset 20, image 100 gives 830.
			posX = 0.0f + (950.0f - offsetX - texWidth);
		} 
		// ウィンドウ画面内の場合
		if (isWindow)
		{
			// Right alignment inside the window, e.g. x 100, width 400, offset 20, image 100 gives
			// 380.
			posX = windowRect.x + (windowRect.width - offsetX - texWidth);
		} 

		return posX;
	}
	
	/// <summary>
	/// 位置 : Y座標 Top
	/// </summary>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のY座標</returns>
	public static float PosYTop(float offsetY)
	{
		// Screen-relative defaults; the zero rect is ignored because isWindow is false.
		bool isInMenu = false;
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosYTop(offsetY, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : Y座標 Top
	/// </summary>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のY座標</returns>
	public static float PosYTop(float offsetY, bool isInMenu)
	{
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosYTop(offsetY, isInMenu, isWindow, windowsRect);
	}	
	
	/// <summary>
	/// 位置 : Y座標 Top
	/// </summary>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のY座標</returns>
	public static float PosYTop(float offsetY, bool isInMenu, bool isWindow, Rect windowRect)
	{
		// デフォルト
		float posY = offsetY;

		// メニュー画面内の場合
		if (isInMenu)
		{
			posY = 0.0f + offsetY;
		} 
		// ウィンドウ画面内の場合
		if (isWindow)
		{
			// The offset counts from the window's top edge.
			posY = windowRect.y + offsetY;
		} 

		return posY;
	}
	
	/// <summary>
	/// 位置 : Y座標 Bottom
	/// </summary>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のY座標</returns>
	public static float PosYBottom(float texHeight, float offsetY)
	{
		// Screen-relative defaults; the zero rect is ignored because isWindow is false.
		bool isInMenu = false;
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosYBottom(texHeight, offsetY, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : Y座標 Bottom
	/// </summary>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のY座標</returns>
	public static float PosYBottom(float texHeight, float offsetY, bool isInMenu)
	{
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosYBottom(texHeight, offsetY, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : Y座標 Bottom
	/// </summary>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のY座標</returns>
	public static float PosYBottom(float texHeight, float offsetY, bool isInMenu, bool isWindow, Rect windowRect)
	{
		// デフォルト
		float posY = 480.0f - offsetY - texHeight;

		// メニュー画面内の場合
		if (isInMenu)
		{
			// Bottom alignment against the fixed 480 height, e.g. offset 10, image 50 gives 420.
			posY = 0.0f + (480.0f - offsetY - texHeight);
		} 
		// ウィンドウ画面内の場合
		if (isWindow)
		{
			// Inside the window, e.g. y 50, height 200, offset 10, image 50 gives 190.
			posY = windowRect.y + (windowRect.height - offsetY - texHeight);
		} 

		return posY;
	}

	//
	// 現在選択しているメニューを共通で設定できたらいいので、選択中から表示したい座標の原点からの距離を指定する
	//
	
	/// <summary>
	/// 位置 : Xセンター（選択中）
	/// ★ここで四角の中心座標を計算しているので指定位置はあくまで原点からの距離
	/// </summary>
	/// <param name="posX">指定のX座標</param>
	/// <param name="texWidth">テクスチャの長さ</param>
	/// <returns>指定のX座標</returns>
	public static float PosXSelectCenter(float posX, float texWidth)
	{
		// Screen-relative defaults; the zero rect is ignored because isWindow is false.
		bool isInMenu = false;
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosXSelectCenter(posX, texWidth, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : Xセンター（選択中）
	/// </summary>
	/// <param name="posX">指定のX座標</param>
	/// <param name="texWidth">テクスチャの長さ</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <returns>指定のX座標</returns>
	public static float PosXSelectCenter(float posX, float texWidth, bool isInMenu)
	{
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosXSelectCenter(posX, texWidth, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : Xセンター（選択中）
	/// </summary>
	/// <param name="posX">指定のX座標</param>
	/// <param name="texWidth">テクスチャの長さ</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のX座標</returns>
	public static float PosXSelectCenter(float posX, float texWidth, bool isInMenu, bool isWindow, Rect windowRect)
	{
		// デフォルト
		float resultPosX = posX - texWidth / 2.0f;

		// メニュー画面内の場合
		if (isInMenu)
		{
			// posX is the intended centre point, so half the width is taken off, e.g. 300 and 100
			// give 250.
			resultPosX = 0.0f + (posX - texWidth / 2.0f);
		} 
		// ウィンドウ画面内の場合
		if (isWindow)
		{
			// In a window posX counts from the window's left edge, e.g. x 100 gives 350 for the
			// same values.
			resultPosX = windowRect.x + (posX - texWidth / 2.0f);
		} 

		return resultPosX;
	}
	
	/// <summary>
	/// 位置 : Yセンター（選択中）
	/// ★ここで四角の中心座標を計算しているので指定位置はあくまで原点からの距離
	/// </summary>
	/// <param name="posY">指定のY座標</param>
	/// <param name="texHeight">テクスチャの高さ</param>
	/// <returns>指定のY座標</returns>
	public static float PosYSelectCenter(float posY, float texHeight)
	{
		// Screen-relative defaults; the zero rect is ignored because isWindow is false.
		bool isInMenu = false;
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosYSelectCenter(posY, texHeight, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : Yセンター（選択中）
	/// </summary>
	/// <param name="posY">指定のY座標</param>
	/// <param name="texHeight">テクスチャの高さ</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <returns>指定のY座標</returns>
	public static float PosYSelectCenter(float posY, float texHeight, bool isInMenu)
	{
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosYSelectCenter(posY, texHeight, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : Yセンター（選択中）
	/// </summary>
	/// <param name="posY">指定のY座標</param>
	/// <param name="texHeight">テクスチャの高さ</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のY座標</returns>
	public static float PosYSelectCenter(float posY, float texHeight, bool isInMenu, bool isWindow, Rect windowRect)
	{
		float resultPosY = posY - texHeight / 2.0f;

		// メニュー画面内の場合
		if (isInMenu)
		{
			// posY is the intended centre point, e.g. 200 with height 40 gives 180.
			resultPosY = 0.0f + (posY - texHeight / 2.0f);
		} 
		// ウィンドウ画面内の場合
		if (isWindow)
		{
			// In a window posY counts from the window's top edge.
			resultPosY = windowRect.y + (posY - texHeight / 2.0f);
		} 

		return resultPosY;
	}
	
	/// <summary>
	/// 位置 : X座標 Left（選択中）
	/// </summary>
	/// <param name="posX">指定のX座標</param>
	/// <param name="offsetX">原点（ゼロ）からの距離</param>
	/// <returns>指定のX座標</returns>
	public static float PosXSelectLeft(float posX, float offsetX)
	{
		// Screen-relative defaults; the zero rect is ignored because isWindow is false.
		bool isInMenu = false;
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosXSelectLeft(posX, offsetX, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : X座標 Left（選択中）
	/// </summary>
	/// <param name="posX">指定のX座標</param>
	/// <param name="offsetX">原点（ゼロ）からの距離</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <returns>指定のX座標</returns>
	public static float PosXSelectLeft(float posX, float offsetX, bool isInMenu)
	{
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosXSelectLeft(posX, offsetX, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : X座標 Left（選択中）
	/// </summary>
	/// <param name="posX">指定のX座標</param>
	/// <param name="offsetX">原点（ゼロ）からの距離</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のX座標</returns>
	public static float PosXSelectLeft(float posX, float offsetX, bool isInMenu, bool isWindow, Rect windowRect)
	{
		// デフォルト
		float resultPosX = posX + offsetX;

		// メニュー画面内の場合
		if (isInMenu)
		{
			resultPosX = 0.0f + (posX + offsetX);
		} 
		// ウィンドウ画面内の場合
		if (isWindow)
		{
			// Window x is added to the already offset position.
			resultPosX = windowRect.x + (posX + offsetX);
		} 

		return resultPosX;
	}
	
	/// <summary>
	/// 位置 : X座標 Right（選択中）
	/// </summary>
	/// <param name="posX">指定のX座標</param>
	/// <param name="texWidth">テクスチャの長さ</param>
	/// <param name="offsetX">原点（ゼロ）からの距離</param>
	/// <returns>指定のX座標</returns>
	public static float PosXSelectRight(float posX, float texWidth, float offsetX)
	{
		// Screen-relative defaults; the zero rect is ignored because isWindow is false.
		bool isInMenu = false;
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosXSelectRight(posX, texWidth, offsetX, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : X座標 Right（選択中）
	/// </summary>
	/// <param name="posX">指定のX座標</param>
	/// <param name="texWidth">テクスチャの長さ</param>
	/// <param name="offsetX">原点（ゼロ）からの距離</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <returns>指定のX座標</returns>
	public static float PosXSelectRight(float posX, float texWidth, float offsetX, bool isInMenu)
	{
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosXSelectRight(posX, texWidth, offsetX, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : X座標 Right（選択中）
	/// </summary>
	/// <param name="posX">指定のX座標</param>
	/// <param name="texWidth">テクスチャの長さ</param>
	/// <param name="offsetX">原点（ゼロ）からの距離</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のX座標</returns>
	public static float PosXSelectRight(float posX, float texWidth, float offsetX, bool isInMenu, bool isWindow, Rect windowRect)
	{
		// デフォルト
		float resultPosX = posX + texWidth - offsetX;

		// メニュー画面内の場合
		if (isInMenu)
		{
			// Measures back from the item's right edge, e.g. posX 100, width 80, offset 10 gives
			// 170.
			resultPosX = 0.0f + (posX + texWidth - offsetX);
		} 
		// ウィンドウ画面内の場合
		if (isWindow)
		{
			// Window x is added to the already offset position.
			resultPosX = windowRect.x + (posX + texWidth - offsetX);
		} 

		return resultPosX;
	}
	
	/// <summary>
	/// 位置 : Y座標 Top
	/// </summary>
	/// <param name="posY">指定のY座標</param>
	/// <param name="offsetY">原点（ゼロ）からの距離</param>
	/// <returns>指定のY座標</returns>
	public static float PosYSelectTop(float posY, float offsetY)
	{
		// Screen-relative defaults; the zero rect is ignored because isWindow is false.
		bool isInMenu = false;
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosYSelectTop(posY, offsetY, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : Y座標 Top
	/// </summary>
	/// <param name="posY">指定のY座標</param>
	/// <param name="offsetY">原点（ゼロ）からの距離</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <returns>指定のY座標</returns>
	public static float PosYSelectTop(float posY, float offsetY, bool isInMenu)
	{
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosYSelectTop(posY, offsetY, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : Y座標 Top
	/// </summary>
	/// <param name="posY">指定のY座標</param>
	/// <param name="offsetY">原点（ゼロ）からの距離</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のY座標</returns>
	public static float PosYSelectTop(float posY, float offsetY, bool isInMenu, bool isWindow, Rect windowRect)
	{
		// デフォルト
		float resultPosY = posY + offsetY;

		// メニュー画面内の場合
		if (isInMenu)
		{
			resultPosY = 0.0f + (posY + offsetY);
		} 
		// ウィンドウ画面内の場合
		if (isWindow)
		{
			// Window y is added to the already offset position.
			resultPosY = windowRect.y + (posY + offsetY);
		} 

		return resultPosY;
	}
	
	/// <summary>
	/// 位置 : Y座標 Bottom
	/// </summary>
	/// <param name="posY">指定のY座標</param>
	/// <param name="texHeight">テクスチャの高さ</param>
	/// <param name="offsetY">原点（ゼロ）からの距離</param>
	/// <returns>指定のY座標</returns>
	public static float PosYSelectBottom(float posY, float texHeight, float offsetY)
	{
		// Screen-relative defaults; the zero rect is ignored because isWindow is false.
		bool isInMenu = false;
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosYSelectBottom(posY, texHeight, offsetY, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : Y座標 Bottom
	/// </summary>
	/// <param name="posY">指定のY座標</param>
	/// <param name="texHeight">テクスチャの高さ</param>
	/// <param name="offsetY">原点（ゼロ）からの距離</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <returns>指定のY座標</returns>
	public static float PosYSelectBottom(float posY, float texHeight, float offsetY, bool isInMenu)
	{
		bool isWindow = false;
		Rect windowsRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		return PosYSelectBottom(posY, texHeight, offsetY, isInMenu, isWindow, windowsRect);
	}
	
	/// <summary>
	/// 位置 : Y座標 Bottom
	/// </summary>
	/// <param name="posY">指定のY座標</param>
	/// <param name="texHeight">テクスチャの高さ</param>
	/// <param name="offsetY">原点（ゼロ）からの距離</param>
	/// <param name="isInMenu">メニュー画面内かどうか</param>
	/// <param name="isWindow">ウィンドウ内かどうか</param>
	/// <param name="windowRect">指定のウィンドウの座標</param>
	/// <returns>指定のY座標</returns>
	public static float PosYSelectBottom(float posY, float texHeight, float offsetY, bool isInMenu, bool isWindow, Rect windowRect)
	{
		// デフォルト
		float resultPosY = posY + texHeight - offsetY;

		// メニュー画面内の場合
		if (isInMenu)
		{
			// Measures up from the item's bottom edge, e.g. posY 100, height 40, offset 5 gives
			// 135.
			resultPosY = 0.0f + (posY + texHeight - offsetY);
		} 
		// ウィンドウ画面内の場合
		if (isWindow)
		{
			// Window y is added to the already offset position.
			resultPosY = windowRect.y + (posY + texHeight - offsetY);
		} 

		return resultPosY;
	}
}
