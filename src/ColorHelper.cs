using UnityEngine;

public class ColorHelper : Object
{
	/**
     * int to Color
     * 2013-06-19
     * @param	color
     * @return
     */
	public static Color Int2Color( int color )
	{
		// Reads 0xAARRGGBB, and 0.003921569 is 1/255. The long mask keeps alpha correct for
		// negative ints. For example, 0xFF8000 gives (1, 0.502, 0, 0), with alpha 0.
		return new Color( ( ( color & 0xFF0000 ) >> 16 ) * 0.003921569f, ( ( color & 0x00FF00 ) >> 8 ) * 0.003921569f, ( color & 0x0000FF ) * 0.003921569f, ( ( color & 0xFF000000L ) >> 24 ) * 0.003921569f );
	}

    /**
     * Color to int
     * 2013-06-19
     * @param	color
     * @return
     */
	public static int Color2Int( UnityEngine.Color color )
	{
		// Channels truncate, and alpha 255 sets the sign bit, so opaque colours give negative
		// ints.
		return ( ( int )( color.a * 255f ) << 24 ) + ( ( int )( color.r * 255f ) << 16 ) + ( ( int )( color.g * 255f ) << 8 ) + ( int )( color.b * 255f );
	}

	// Convert RGBA (0~255 unit) to Color
	public static Color RGBA2Color( int red, int green, int blue, int alpha )
	{
		return new Color( red / 255f, green / 255f, blue / 255f, alpha / 255f );
	}

	// convert HSV(360, 0, 1) to Color
	public static Color HSV2Color( float H, float S, float V, float A = 1f )
	{
		float R = 0f, G = 0f, B = 0f;
		H %= 360f;
		// h_i picks the 60° sector and f the position inside it. For example, H=90 with S=V=1
		// gives (0.5, 1, 0). H must not be negative, or no sector matches and the result is black.
		int h_i = ( int )( H / 60f % 6f );
		float f = H / 60f - h_i;
		float p = V * ( 1 - S );
		float q = V * ( 1 - f * S );
		float t = V * ( 1 - ( 1 - f ) * S );
		if( h_i == 0 ) { R = V; G = t; B = p; }
		if( h_i == 1 ) { R = q; G = V; B = p; }
		if( h_i == 2 ) { R = p; G = V; B = t; }
		if( h_i == 3 ) { R = p; G = q; B = V; }
		if( h_i == 4 ) { R = t; G = p; B = V; }
		if( h_i == 5 ) { R = V; G = p; B = q; }

		return new Color( R, G, B, A );
	}
	
	/** 
     * α値を変えたColorを作成
     * @param	color	色
     * @param	alpha	変えたいα値
     */
	public static UnityEngine.Color ColorByAlpha( UnityEngine.Color color, float alpha )
	{
		return new UnityEngine.Color( color.r, color.g, color.b, alpha );
	}

	/**
	 * from から to に指定した比率でブレンドしたColorを返す
	 * @param from	変換元
	 * @param to	変換先
	 * @param t		0～1
	 * @return		変換後
	 */
	public static Color Lerp( Color from, Color to, float t )
	{
		float r = from.r + ( to.r - from.r ) * t;
		float g = from.g + ( to.g - from.g ) * t;
		float b = from.b + ( to.b - from.b ) * t;
		float a = from.a + ( to.a - from.a ) * t;

		return new Color( r, g, b, a );
	}
}
