/*
 * Draws a toggle control with immediate-mode GUI: a base texture, a mark texture on top when
 * checked, and a text label to its right. All three constructors funnel into Init, which takes
 * both textures from CommonTextureManager and builds the label with a font size equal to the box
 * height. Draw is called every frame; it flips the state on a click first and then draws, so the
 * mark matches the click in the same frame. Draw, GetWidth and the setters use the label without a
 * null check, so they belong before Destroy.
 */
using UnityEngine;

public class CheckBox
{
	//--------------------------------------------------------------
	// 定数
	//--------------------------------------------------------------
	private const float				CheckToCommentMargin = 5.0f;

	//--------------------------------------------------------------
	// メンバ変数
	//--------------------------------------------------------------
	private Texture2D				imageBase			= null;
	private Texture2D				imageMark			= null;

	private Vector2					size				= default( Vector2 );

	private bool					isChecked			= false;

	private TextureText				ttComment			= null;
	private TextureText.Style		ttStyle				= default( TextureText.Style );


    //--------------------------------------------------------------
	// コンストラクタ
	//--------------------------------------------------------------
	public CheckBox( bool isCheckedDefault, string comment ) {
		// With no size given, the box is 32 by 32 and the label font size is 32.
		Init( 32.0f, 32.0f, isCheckedDefault, comment, TextureText.Style.Normal );
	}

	public CheckBox( float w, float h, bool isCheckedDefault, string comment ) {
		Init( w, h, isCheckedDefault, comment, TextureText.Style.Normal );
    }

	public CheckBox( float w, float h, bool isCheckedDefault, string comment, TextureText.Style style ) {
		Init( w, h, isCheckedDefault, comment, style );
	}

	private void Init( float w, float h, bool isCheckedDefault, string comment, TextureText.Style style ) {
		imageBase = CommonTextureManager.texIcon_icn_checkbase;
		imageMark = CommonTextureManager.texIcon_icn_checkmark;

		size = new Vector2( w, h );

		isChecked = isCheckedDefault;

		// The height is cast to int, so a fractional height such as 20.7 gives a font size of 20.
		ttComment = new TextureText( comment, (int)h, Color.white );
		ttStyle = style;
	}

    //--------------------------------------------------------------
	// デストラクタ
	//--------------------------------------------------------------
	public virtual void Destroy() {
		imageBase = null;
		imageMark = null;
		if ( ttComment != null ) {
			ttComment.Destroy();
			ttComment = null;
		}
	}


	//--------------------------------------------------------------
	// 描画
	//--------------------------------------------------------------
	public virtual void Draw( float x, float y ) {
		// The click area uses GetWidth, so it spans the box, the margin and the label, and
		// clicking the text also toggles. For example, a 32-wide box with a 100-wide label gives a
		// 137-wide hit rect.
		if ( CommonGUI.Button( new Rect( x, y, GetWidth(), GetHeight() ), SE.ID.MenuTouch ) ) {
			isChecked = !isChecked;
		}
		
		Rect baseRect = new Rect( x, y, size.x, size.y );

        GUIHelper.DrawTexture( baseRect, imageBase );

		if ( isChecked ) {
            GUIHelper.DrawTexture( baseRect, imageMark );
		}
		
		// The label starts CheckToCommentMargin pixels right of the box and shares its top edge.
		ttComment.Draw( x + size.x + CheckToCommentMargin, y, ttStyle );
	}
	
	public float GetWidth() {
		// The width depends on the label's current draw size, so it changes after SetComment.
		return size.x + CheckToCommentMargin + ttComment.GetDrawSize().x;
	}

	public float GetHeight() {
		return size.y;
	}
	
	public bool IsChecked() {
		return isChecked;
	}

	public void SetIsChecked( bool isChecked ) {
		this.isChecked = isChecked;
	}

	public void SetComment( string comment ) {
		// Each setter follows its change with Apply, the same order NewArrivals.Draw uses before
		// drawing.
		ttComment.SetValue( comment );
		ttComment.Apply();
	}

	public void SetColor( Color color ) {
		ttComment.SetColor( color );
		ttComment.Apply();
	}

	public void SetColorShadow( Color colorShadow ) {
		ttComment.SetColorShadow( colorShadow );
		ttComment.Apply();
	}
}
