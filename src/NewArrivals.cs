/*
 * Draws a "new" badge icon centred on a point, with a count on top of it. One TextureText is
 * created in the constructor and is updated and reused on every Draw. Colours are faded by alpha.
 * After Destroy, Draw still shows the icon but skips the number.
 */
using UnityEngine;

public class NewArrivals {
	//------------------------------------------------------------
	// メンバー変数
	//------------------------------------------------------------
	private TextureText	ttCount				= null;


	//------------------------------------------------------------
	// コンストラクタ
	//------------------------------------------------------------
	public NewArrivals() {
		ttCount = new TextureText( string.Empty, 12, Color.white );
	}


	//------------------------------------------------------------
	// デストラクタ
	//------------------------------------------------------------
	public void Destroy() {
		if ( ttCount != null ) {
			ttCount.Destroy();
			ttCount = null;
		}
	}


	//------------------------------------------------------------
	// 描画
	//------------------------------------------------------------
	public void Draw( float centerX, float centerY, int count, float alpha ) {
		Texture2D	texture	= CommonTextureManager.texIcon_new;
		float		width	= TextureHelper.GetTextureWidth( texture );
		float		height	= TextureHelper.GetTextureHeight( texture );

		float		x		= centerX - width / 2.0f;
		float		y		= centerY - height / 2.0f;

		// Shifts the centred number 2 px left for one digit and 1 px left for two digits.
		float		cx		= count < 10 ? -2 : -1;

		Color		color		= ColorHelper.ColorByAlpha( Color.white, alpha );
		Color		colorShadow	= ColorHelper.ColorByAlpha( Color.black, alpha );

        GUIHelper.DrawTexture( new Rect( x, y, width, height ), texture );
		if ( ttCount != null ) {
			// The count is capped at 99, so at most two digits are shown.
			ttCount.SetValue( Mathf.Min( count, 99 ) );
			ttCount.SetColor( color );
			ttCount.SetColorShadow( colorShadow );
			ttCount.Apply();
			// The text is centred on the icon's centre plus the digit offset, and pushed 1 px
			// down.
			ttCount.Draw( x + width / 2.0f + cx, y + height / 2.0f +1, TextureText.TextAlign.Center, TextureText.Style.BoldShadow );
		}
	}
}
