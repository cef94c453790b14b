/*
 * Draws a string with Unity's immediate-mode GUI through GUIHelper. It keeps a display copy of the
 * text, wrapped character by character to an optional area and cut off where it would exceed the
 * area's height. Setters only store values. Apply compares text, size, colours and area with the
 * values it saw last time, and calls ApplyForce to rebuild the display text, GUIStyles and cached
 * size only on a change, so callers must call Apply after setting values. Draw places the text
 * from the alignment flags and the cached size, then picks a GUIHelper label call by Style. It
 * rebuilds whenever the screen size changes.
 */
using UnityEngine;
using System.Collections; // ArrayList

//=========================================================
/// <summary>
/// 文字描画(キャンバスにテクスチャで描画)
/// </summary>
//=========================================================
public class TextureText {
	// 表示スタイル
	public enum Style
	{
		Normal		,
		Bold		,
		Shadow		,
		BoldShadow	,
		Outline	,
		Outline2	,
	}
	/// <summary>
	/// Horizontal flags use bits 0–3 and vertical flags bits 4–7. The centre values equal both
	/// edges ORed together (3 = Left|Right). HMask and VMask isolate each group, so Right|Bottom
	/// masked with HMask gives Right.
	/// </summary>
	public enum TextAlign
	{
		Left	= 1	<< 0,
		Right	= 1	<< 1,
		HCenter	= 3	<< 0,
		HMask	= 15<< 0,
		
		Top		= 1	<< 4,
		Bottom	= 1	<< 5,
		VCenter	= 3	<< 4,
		VMask	= 15<< 4,

		/// <summary>
		/// Default alignment used by the Draw overloads that take no alignment.
		/// </summary>
		Default	= Left | Top,
		Center	= HCenter | VCenter,
	}

	//=========================================================
	//=========================================================
	private int iValue					// 表示値
									;
	/// <summary>
	/// textValue is the raw text, and textValueOld is the text Apply saw last. textValueApply is
	/// the wrapped, clipped text that is drawn and returned by ToString.
	/// </summary>
	private string textValue		// 表示値
									,textValueOld				// 表示値(前回)
									,textValueApply			// 表示値(適用版)
									;
	/// <summary>
	/// Each Old field holds the value Apply compared last, which lets it detect changes.
	/// </summary>
	private int textSize			// フォントサイズ
									,textSizeOld				// フォントサイズ
									;
	private Color color				// フォント色
									,colorOld					// フォント色
									;
	/// <summary>
	/// The shadow colour starts black and is used by the shadow and outline styles.
	/// </summary>
	private Color colorShadow = Color.black			// フォント色
									,colorShadowOld = Color.black	// フォント色
									;
	private Vector2 size				// 表示サイズ
									;
	// 文字描画領域
	private Vector2	areaSize = new Vector2(0f, 0f)	// エリアのサイズ
										,areaSizeOld = new Vector2(0f, 0f)	// エリアのサイズ(前回)
										;
	/// <summary>
	/// Last screen size seen by Draw. Both start at 0, so the first Draw always refreshes the
	/// screen setup and rebuilds.
	/// </summary>
	private float screenWidth		// 画面幅
									,screenHeight				// 画面高さ
									;
		
	// ※パフォーマンス改善
	private GUIStyle guiStyleText = new GUIStyle();
	/// <summary>
	/// Both GUIStyles are reused and refreshed by ApplyForce instead of being created per draw.
	/// Only guiStyleText reaches the plain Label call in Draw.
	/// </summary>
	private GUIStyle guiStyleTextShadow = new GUIStyle();

	//=========================================================
	/// <summary>
	/// コンストラクタ
	/// </summary>
	//=========================================================
	public TextureText(int iValue,int textSize,int red,int green,int blue,int alpha)
	{
		SetValue(iValue);
		SetTextSize(textSize);
		SetColor(red,green,blue,alpha);
		// Apply always rebuilds here, since textValueOld starts null and SetValue never leaves
		// textValue null.
		Apply();
	}

	//=========================================================
	/// <summary>
	/// コンストラクタ
	/// </summary>
	//=========================================================
	public TextureText(string textValue,int textSize,int red,int green,int blue,int alpha)
	{
		SetValue(textValue);
		SetTextSize(textSize);
		SetColor(red,green,blue,alpha);
		Apply();
	}
	
	//=========================================================
	/// <summary>
	/// コンストラクタ
	/// </summary>
	//=========================================================
	public TextureText(int iValue,int textSize,Color color)
	{
		SetValue(iValue);
		SetTextSize(textSize);
		SetColor(color);
		Apply();
	}
	
	//=========================================================
	/// <summary>
	/// コンストラクタ
	/// </summary>
	//=========================================================
	public TextureText(string textValue,int textSize,Color color)
	{
		SetValue(textValue);
		SetTextSize(textSize);
		SetColor(color);
		Apply();
	}

	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// 値の適用
	/// </summary>
	//--------------------------------------------------------------------------------
	public void Apply()
	{
		bool isChange = false;
		// Every Old copy is updated even after a change has been found, so the next call sees no
		// change unless a value moves again.
		if(textValueOld != textValue){
			textValueOld = textValue;
			isChange = true;
		}
		if(textSizeOld != textSize){
			textSizeOld = textSize;
			isChange = true;
		}
		if(colorOld != color){
			colorOld = color;
			isChange = true;
		}
		if(colorShadowOld != colorShadow){
			colorShadowOld = colorShadow;
			isChange = true;
		}
		if(areaSizeOld != areaSize){
			areaSizeOld = areaSize;
			isChange = true;
		}
		if(!isChange){
			return;
		}
		// GUIHelper font or ratio changes are not tracked; call ApplyForce directly to pick them
		// up.
		ApplyForce();
	}

	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// 値の適用
	/// </summary>
	//--------------------------------------------------------------------------------
	public void ApplyForce()
	{
		// 描画用の文言を作る
		textValueApply = string.Empty;
		// A zero area width or height turns wrapping and clipping off, and the text is used as it
		// is; areaSize starts at zero.
		if(areaSize.x == 0 || areaSize.y == 0){
			textValueApply = textValue;
		}else{
			string[] strLines= textValue.Split(new char[]{'\n'});
			float h = 0f;
			ArrayList lines = new ArrayList();
			foreach(string line in strLines)
			{
				// Height is checked before each source line and again after each wrapped line. The
				// first wrapped line that pushes h past areaSize.y is dropped, together with
				// everything after it.
				if(h > areaSize.y){
					break;
				}
				// 文字を折り返しで追加
				ArrayList packLines = SplitTextByWidth(line,textSize,areaSize.x);
				// 文字がオーバーしたので次へ行かない
				if(packLines.Count == 0){
					break;
				}
				
				foreach(string packLine in packLines)
				{
					Vector2 sLine = CalcDrawSize(packLine,textSize);
					h += sLine.y;
					// 描画を行わない
					if(h > areaSize.y){
						break;
					}
					lines.Add(packLine);
				}
			}
			// Joins the kept lines with \n and leaves no trailing newline.
			for(int i = 0 ; i < lines.Count ; i++)
			{
				string line = (string)lines[i];
				if(i < lines.Count -1){
					textValueApply += line + "\n";
				}else{
					textValueApply += line;
				}
			}
		}
		guiStyleText.fontStyle = FontStyle.Normal;
		guiStyleText.font = GUIHelper.GetFont();
		// Drawing uses the font size scaled by GUIHelper.drawSizeRatioFont, while CalcDrawSize
		// divides the measured size by the same ratio.
		guiStyleText.fontSize = (int)(textSize * GUIHelper.drawSizeRatioFont);
		guiStyleText.normal.textColor = color;
		
		guiStyleTextShadow.fontStyle = FontStyle.Normal;
		guiStyleTextShadow.font = GUIHelper.GetFont();
		guiStyleTextShadow.fontSize = (int)(textSize * GUIHelper.drawSizeRatioFont);
		guiStyleTextShadow.normal.textColor = colorShadow;

		// 描画幅、高を計算する
		size = CalcDrawSize(textValueApply,textSize);
	}

	//--------------------------------------------------------------------------------
	/// <summary>
	/// 廃棄
	/// </summary>
	//--------------------------------------------------------------------------------
	public void Destroy()
	{
	}
	
	//=========================================================
	/// <summary>
	/// 値をセットする
	/// </summary>
	//=========================================================
	public void SetValue(int iValue)
	{
		this.iValue = iValue;
		// Keeps the number for ToInt and its decimal text for display.
		this.textValue = iValue.ToString();
	}

	//=========================================================
	/// <summary>
	/// 値をセットする
	/// </summary>
	//=========================================================
	public void SetValue(string textValue)
	{
		this.iValue = 0;
		// A null string becomes empty, so ApplyForce never splits null; ToInt then returns 0.
		this.textValue = (textValue == null) ? string.Empty : textValue;
	}
	
	//=========================================================
	/// <summary>
	/// 値をセットする
	/// </summary>
	//=========================================================
	public void SetValue(object[] texts)
	{
		this.iValue = 0;
		this.textValue = string.Empty;
		string sep = string.Empty;
		// Each element is cast to string and joined with \n, and null elements become empty lines.
		// A non-string element throws InvalidCastException.
		foreach(string text in texts)
		{
			this.textValue += sep + ((text==null)?string.Empty:text);
			sep = "\n";
		}
	}

	//=========================================================
	/// <summary>
	/// フォントサイズを設定する
	/// </summary>
	//=========================================================
	public void SetTextSize(int textSize)
	{
		this.textSize = textSize;
	}

	//=========================================================
	/// <summary>
	/// フォントサイズの取得
	/// </summary>
	//=========================================================
	public int GetTextSize()
	{
		return this.textSize;
	}

	//=========================================================
	/// <summary>
	/// 描画サイズの取得
	/// </summary>
	//=========================================================
	public Vector2 GetDrawSize()
	{
		// Recomputes the size from the applied text instead of returning the cached value. It does
		// not reflect text that has been set but not yet applied.
		size = CalcDrawSize(textValueApply,textSize);
		return size;
	}

	//=========================================================
	/// <summary>
	/// フォント色を設定する
	/// </summary>
	//=========================================================
	public void SetColor(int red,int green,int blue,int alpha)
	{
		// No setter rebuilds anything; the change shows only after Apply.
		this.color = ColorHelper.RGBA2Color(red,green,blue,alpha);
	}

	//=========================================================
	/// <summary>
	/// フォント色を設定する
	/// </summary>
	//=========================================================
	public void SetColor(Color color)
	{
		this.color = color;
	}

	//=========================================================
	/// <summary>
	/// フォント色を取得する
	/// </summary>
	//=========================================================
	public Color GetColor()
	{
		return this.color;
	}


	//=========================================================
	/// <summary>
	/// シャドウ色を設定する
	/// </summary>
	//=========================================================
	public void SetColorShadow(int red,int green,int blue,int alpha)
	{
		this.colorShadow = ColorHelper.RGBA2Color(red,green,blue,alpha);
	}

	//=========================================================
	/// <summary>
	/// シャドウ色を設定する
	/// </summary>
	//=========================================================
	public void SetColorShadow(Color color)
	{
		this.colorShadow = color;
	}

	//=========================================================
	/// <summary>
	/// シャドウ色を取得する
	/// </summary>
	//=========================================================
	public Color GetColorShadow()
	{
		return this.colorShadow;
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// エリアを設定する
	/// </summary>
	//--------------------------------------------------------------------------------
	public void SetAreaSize(Vector2 areaSize)
	{
		// Sets the area used for wrapping and clipping; a zero width or height turns both off
		// after the next Apply.
		this.areaSize = areaSize;
	}
	
	//=========================================================
	/// <summary>
	/// 数値の取得
	/// </summary>
	//=========================================================
	public int ToInt()
	{
		// Returns 0 after either string setter.
		return this.iValue;
	}

	//=========================================================
	/// <summary>
	/// 文字データの取得
	/// </summary>
	//=========================================================
	public override string ToString()
	{
		// Returns the wrapped, clipped text from the last rebuild, not the raw value.
		return this.textValueApply;
	}

	//--------------------------------------------------------------------------------
	// 描画
	//--------------------------------------------------------------------------------
	public void Draw(float x,float y)
	{
		// The shorter overloads fill in Default alignment, an enabled state and Normal style.
		Draw(x,y,TextAlign.Default,false);
	}
	public void Draw(float x,float y, Style style)
	{
		Draw(x,y,TextAlign.Default,false,style);
	}
	public void Draw(float x,float y, TextAlign align)
	{
		Draw(x,y,align,false);
	}
	public void Draw(float x,float y, TextAlign align, Style style)
	{
		Draw(x,y,align,false, style);
	}
	public void Draw(float x,float y, TextAlign align, bool isDisable)
	{
		Draw(x,y,align,isDisable,Style.Normal);
	}
	public void Draw(float x,float y, TextAlign align, bool isDisable, Style style)
	{
		// 画面サイズが変わった
		if(screenWidth != Screen.width || screenHeight != Screen.height){
			// A screen size change refreshes the global screen setup first and then forces a
			// rebuild of styles and size.
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			GlobalData.InitScreen();
			ApplyForce();
		}
		
		float dx = x;
		float dy = y;
		// Alignment shifts the anchor by the cached size: Right subtracts the full width and
		// HCenter half of it. For example, size.x 120 with HCenter at x 200 draws from 140. Any
		// other horizontal value, Left included, keeps x.
		if((align & TextAlign.HMask) == TextAlign.Right){
			dx = x - size.x;
		}else if((align & TextAlign.HMask) == TextAlign.HCenter){
			dx = x - size.x / 2;
		}
		// Bottom subtracts the full height and VCenter half of it; other vertical values keep y.
		if((align & TextAlign.VMask) == TextAlign.Bottom){
			dy = y - size.y;
		}else if((align & TextAlign.VMask) == TextAlign.VCenter){
			dy = y - size.y / 2;
		}

		// Only the Normal path uses the prepared guiStyleText; the other styles pass text, size
		// and colours to GUIHelper directly. Both outline styles pass GUIHelper's default
		// alignment, because the position is already aligned here.
		if(style==Style.Bold){
			GUIHelper.LabelBold(new Vector2(dx,dy),this.textValueApply,this.textSize,this.color,isDisable);
		}else if(style==Style.Shadow){
			GUIHelper.LabelShadow(new Vector2(dx,dy),this.textValueApply,this.textSize,this.color,this.colorShadow,isDisable);
		}else if(style==Style.BoldShadow){
			GUIHelper.LabelBoldShadow(new Vector2(dx,dy),this.textValueApply,this.textSize,this.color,this.colorShadow,isDisable);
		}else if(style==Style.Outline){
			GUIHelper.LabelOutline(new Vector2(dx,dy),this.textValueApply,this.textSize,this.color,this.colorShadow, GUIHelper.TextAlign.Default ,false,isDisable);
		}else if(style==Style.Outline2){
			GUIHelper.LabelOutline(new Vector2(dx,dy),this.textValueApply,this.textSize,this.color,this.colorShadow, GUIHelper.TextAlign.Default ,true,isDisable);
		}else{
			// The rect takes the whole screen size from the anchor instead of the measured size.
			GUIHelper.Label(new Rect(dx,dy,Screen.width,Screen.height),textValueApply,guiStyleText,isDisable);
		}
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// 描画サイズを計算する(高さは溢れた場合でも正しい値になる)
	/// </summary>
	/// <param name="text"></param>
	/// <param name="textSize"></param>
	//--------------------------------------------------------------------------------
	public static Vector2 CalcDrawSize(string text,int textSize)
	{
		Vector2 size = new Vector2(0f, 0f);
		size = GUIHelper.GetLabelSize(text,textSize);
		// Measurements are divided by drawSizeRatioFont and truncated to whole numbers. For
		// example, 93 wide at ratio 1.5 gives 62.
		size = new Vector2((int)(size.x / GUIHelper.drawSizeRatioFont),(int)(size.y / GUIHelper.drawSizeRatioFont));
		return size;
	}
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// 指定幅が収まる文言にする
	/// </summary>
	/// <param name="text">文言</param>
	/// <param name="width">文字の描画幅</param>
	//--------------------------------------------------------------------------------
	public static ArrayList SplitTextByWidth(string text,int textSize,float width)
	{
		ArrayList outputLines = new ArrayList();
		// An empty input gives one empty line, so ApplyForce still counts it as a line.
		if(text == string.Empty){
			outputLines.Add(text);
			return outputLines;
		}
		
		// 行ごとで処理
		string[] lines = text.Split(new char[]{'\n'});
		foreach(string line in lines)
		{
			string sInput = line;
			// An empty line from consecutive \n adds an empty entry, and the while loop below is
			// then skipped.
			if(sInput == string.Empty){
				outputLines.Add(string.Empty);
			}
			// 入力と出力が同じ場合は終了
			string sInputPre = null;
			while(sInput.Length > 0)
			{
				// 同じ場合は終了
				if(sInputPre == sInput){
					// Stops when a pass consumed nothing, which also ends the loop after a
					// remainder that fits entirely.
					break;
				}
				sInputPre = sInput;
				string sOutput = sInput;
				// 文字単位に調査
				for(int i = 1 ; i <= sInput.Length ; i++)
				{
					// 1文字ずつ詰める
					string sCur = sInput.Substring(0,i);	// 0からiまで
					// Grows the prefix one character at a time until its width reaches the limit.
					// The prefix minus its last character becomes a line, and the rest carries on.
					// For example, with width 100 and characters 30 wide, four characters reach
					// 120, so three are output. If the whole remainder fits, it is output
					// unchanged.
					if(CalcDrawSize(sCur,textSize).x >= width){
						// 次回に文字を取る
						sOutput = sInput.Substring(0,i-1);
						sInput = sInput.Substring(i-1);
						break;
					}
				}
				// 描画不可
				if(sOutput == string.Empty){
					break;
				}
				outputLines.Add(sOutput);
			}
		}
		return outputLines;
	}

	
	//=========================================================
	/// <summary>
	/// []色で描画
	/// [00d3ff] [fdff00] [ffac00] [ff1632]
	/// </summary>
	//=========================================================
	public Style GetStyleAttention()
	{
		// Sets bold on both styles and sets fixed text and shadow colours. It then applies them
		// and returns Outline for Draw.
		guiStyleText.fontStyle = FontStyle.Bold;
		guiStyleTextShadow.fontStyle = FontStyle.Bold;
		SetColor(ColorHelper.RGBA2Color(0xff,0x16,0x32,0xff));
		SetColorShadow(ColorHelper.RGBA2Color(0x13,0x0a,0x11,0xff));
		Apply();
		return Style.Outline;
	}

	//=========================================================
	/// <summary>
	/// 太字
	/// </summary>
	//=========================================================
	public Style GetStyleBold()
	{
		// These style getters only apply pending changes and return the style to pass to Draw.
		// Each returns Outline except GetStyleBoldNormal, which returns Bold.
		Apply();
		return Style.Outline;
	}
	//=========================================================
	/// <summary>
	/// 太字
	/// </summary>
	//=========================================================
	public Style GetStyleOutlineBold()
	{
		Apply();
		return Style.Outline;
	}

	//=========================================================
	/// <summary>
	/// 太字
	/// </summary>
	//=========================================================
	public Style GetStyleBoldNormal()
	{
		Apply();
		return Style.Bold;
	}
	
	//=========================================================
	/// <summary>
	/// 斜体
	/// </summary>
	//=========================================================
	public Style GetStyleBoldAndItalic()
	{
		Apply();
		return Style.Outline;
	}
}
