/*
 * Provides static texture utilities. A size lookup prefers dimensions listed in a text resource
 * over a texture's own width and height. Two clipped rectangle copies take pixels from a texture
 * into another texture or into an int pixel array. A factory makes 1×1 solid-colour textures. Init
 * must run before the size getters for the table to be used; until then they return the texture's
 * own size. Both copy methods take rectangles and positions with a top-left origin, and they flip
 * rows when indexing a texture's bottom-up pixel array.
 */
using UnityEngine;
using System.Collections;

//=========================================================
/// <summary>
/// テクスチャ操作のヘルパー
/// </summary>
//=========================================================
public class TextureHelper : MonoBehaviour {

	// ファイル名
	const string uvTxtResourceName ="UV/uvTextures";
	
	/// <summary>
	/// Width and height pair stored per texture name in textureSizeTable.
	/// </summary>
	private class Size
	{
		public int width;
		public int height;
		public Size(int w, int h){
			width = w;
			height = h;
		}
	}

	// 画像サイズテーブル
	private static Hashtable textureSizeTable = new Hashtable ();
	/// <summary>
	/// Makes Init load the table once; later calls return at once.
	/// </summary>
	private static bool isInit = false;

	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// 初期化
	/// </summary>
	//--------------------------------------------------------------------------------
	public static void Init()
	{
		if(isInit){
			return;
		}
		isInit = true;
		// Loads a text asset from a Resources folder; each CRLF-separated line is read as
		// name,width,height.
		TextAsset ta = (TextAsset)Resources.Load(uvTxtResourceName);
		
		// 行ごとに分割する
		string[] lines =ta.text.Split(new string[]{"\r\n"},System.StringSplitOptions.None);
		
		foreach(string line in lines)
		{
			if(line != null && line != string.Empty)
			{
				// ","ごとに分割する
				string[] vals = line.Split(new char[]{','});
				// Only lines with exactly three comma-separated fields are kept. For example,
				// "icon,128,64" stores width 128 and height 64 under "icon". A later line with the
				// same name overwrites the earlier one, and int.Parse throws on a non-numeric
				// field.
				if(vals.Length == 3){
					textureSizeTable[vals[0]] = new Size(int.Parse(vals[1]),int.Parse(vals[2]));
				}
			}
		}
		
	}

	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テクスチャの画像の幅を取得
	/// </summary>
	//--------------------------------------------------------------------------------
	public static int GetTextureWidth(Texture2D image)
	{
		if(image == null){
			return 0;
		}
		// When the texture's name is listed, the table's width is returned instead of image.width;
		// a null image gives 0.
		if(textureSizeTable.Contains(image.name)){
			Size data = (Size)textureSizeTable[image.name];
			return data.width;
		}
		return image.width;
	}


	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テクスチャの画像の高さを取得
	/// </summary>
	//--------------------------------------------------------------------------------
	public static int GetTextureHeight(Texture2D image)
	{
		if(image == null){
			return 0;
		}
		// Same lookup as GetTextureWidth, returning the listed height when the name is present.
		if(textureSizeTable.Contains(image.name)){
			Size data = (Size)textureSizeTable[image.name];
			return data.height;
		}
		return image.height;
	}


	//--------------------------------------------------------------------------------
	// テクスチャからテクスチャに画像をコピー
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テクスチャの描画
	/// </summary>
	/// <param name="texSrc">コピー元テクスチャ</param>
	/// <param name="texDst">コピー先テクスチャ</param>
	/// <param name="rectSrc">コピー元领域</param>
	/// <param name="dstLeft">コピー先X</param>
	/// <param name="dstTop">コピー先Y</param>
	//--------------------------------------------------------------------------------
	public static void DrawTextureToTexture(Texture2D texSrc, Texture2D texDst,
											Rect rectSrc,int dstLeft,int dstTop)
	{
		// A source rectangle with zero or negative width or height draws nothing.
		if(rectSrc.width <= 0){
			return;
		}
		if(rectSrc.height <= 0){
			return;
		}
		
		// src
		float sx = rectSrc.x;
		float ex = rectSrc.x + rectSrc.width;
		float sy = rectSrc.y;
		float sh = rectSrc.y + rectSrc.height;
		// Clamps the source span to the texture: the start is held at 0 or more and the end at the
		// texture's width or height at most.
		if(sx < 0){
			sx = 0;
		}
		if(ex > texSrc.width){
			ex = texSrc.width;
		}
		if(sy < 0){
			sy = 0;
		}
		if(sh > texSrc.height){
			sh = texSrc.height;
		}
		// dst (moved by what the source lost on its left and top)
		float dsx = dstLeft + (sx - rectSrc.x);
		// The destination end keeps the full unclipped width. Clipping on the source's right edge
		// is applied later, by taking the smaller of sew and dew.
		float dex = dstLeft + rectSrc.width;
		float dsy = dstTop + (sy - rectSrc.y);
		float deh = dstTop + rectSrc.height;
		// A negative destination start is cut off, and the source start moves forward by the same
		// amount. For example, dsx -3 advances sx by 3 and sets dsx to 0.
		if(dsx < 0){
			sx -= dsx;
			dsx = 0;
		}
		if(dex > texDst.width){
			dex = texDst.width;
		}
		if(dsy < 0){
			sy -= dsy;
			dsy = 0;
		}
		if(deh > texDst.height){
			deh = texDst.height;
		}
		// Clip
		float sew = ex - sx;
		float seh = sh - sy;
		float dew = dex - dsx;
		float deh2 = deh - dsy;
		
		
		// The copied size is the smaller of the clipped source and destination spans, truncated to
		// int. For example, a rect at x 10 and 50 wide, in a 40-wide source with dstLeft 0 and a
		// 100-wide destination, gives sew 30, dew 50 and pw 30. A size of zero or less skips the
		// loop.
		int pw = (int)sew;
		if(sew > dew){
			pw = (int)dew;
		}
		int ph = (int)seh;
		if(seh > deh2){
			ph = (int)deh2;
		}
				
		// Both full pixel arrays are read even for a small rectangle. GetPixels returns rows
		// starting from the bottom.
		Color[] srcPixcels = texSrc.GetPixels();
		Color[] dstPixcels = texDst.GetPixels();
		
		// Copies pw by ph pixels. The array is written back with SetPixels without Apply, so the
		// caller must apply texDst for the change to show.
		for(int i = 0 ; i < ph ; i++){
			for(int j = 0 ; j < pw ; j++){
				// Converts the top-down row sy+i into the bottom-up array row height-1-(sy+i). For
				// example, row 0 of a 64-high texture is array row 63.
				int si = (int)(sx + j) + (int)(((int)texSrc.height - 1) - (sy + i)) * texSrc.width ;
				int di = (int)(dsx + j) + (int)(((int)texDst.height - 1) - (dsy + i)) * texDst.width ;
				dstPixcels[di] = srcPixcels[si];
			}
		}
		
		// 設定する
		texDst.SetPixels(dstPixcels);
	}

	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// テクスチャの描画
	/// </summary>
	/// <param name="texSrc">コピー元テクスチャ</param>
	/// <param name="pixelsDst">コピー先ピクセル</param>
	/// <param name="pixelsW">コピー先の幅</param>
	/// <param name="pixelsH">コピー先の高さ</param>
	/// <param name="rectSrc">コピー元领域</param>
	/// <param name="dstLeft">コピー先X</param>
	/// <param name="dstTop">コピー先Y</param>
	//--------------------------------------------------------------------------------
	public static void DrawTextureToPixels(Texture2D texSrc, ref int[] pixelsDst, 
											int pixelsW, int pixelsH,
											Rect rectSrc,int dstLeft,int dstTop)
	{
		// Same clipping as DrawTextureToTexture, with pixelsW and pixelsH as the destination size.
		if(rectSrc.width <= 0){
			return;
		}
		if(rectSrc.height <= 0){
			return;
		}
		
		// src
		float sx = rectSrc.x;
		float ex = rectSrc.x + rectSrc.width;
		float sy = rectSrc.y;
		float sh = rectSrc.y + rectSrc.height;
		if(sx < 0){
			sx = 0;
		}
		if(ex > texSrc.width){
			ex = texSrc.width;
		}
		if(sy < 0){
			sy = 0;
		}
		if(sh > texSrc.height){
			sh = texSrc.height;
		}
		// dst (moved by what the source lost on its left and top)
		float dsx = dstLeft + (sx - rectSrc.x);
		float dex = dstLeft + rectSrc.width;
		float dsy = dstTop + (sy - rectSrc.y);
		float deh = dstTop + rectSrc.height;
		if(dsx < 0){
			sx -= dsx;
			dsx = 0;
		}
		if(dex > pixelsW){
			dex = pixelsW;
		}
		if(dsy < 0){
			sy -= dsy;
			dsy = 0;
		}
		if(deh > pixelsH){
			deh = pixelsH;
		}
		// Clip
		float sew = ex - sx;
		float seh = sh - sy;
		float dew = dex - dsx;
		float deh2 = deh - dsy;
		
		
		int pw = (int)sew;
		if(sew > dew){
			pw = (int)dew;
		}
		int ph = (int)seh;
		if(seh > deh2){
			ph = (int)deh2;
		}
				
		Color[] srcPixcels = texSrc.GetPixels();
		
		for(int i = 0 ; i < ph ; i++){
			for(int j = 0 ; j < pw ; j++){
				int si = (int)(sx + j) + (int)(((int)texSrc.height - 1) - (sy + i)) * texSrc.width ;
				// The int array is indexed top-down, so only the source row is flipped, and di is
				// x + y*pixelsW.
				int di = (int)(dsx + j) + (int)(dsy + i) * pixelsW ;
				// ColorHelper.Color2Int packs each source Color into the int format of the
				// destination array.
				pixelsDst[di] = ColorHelper.Color2Int(srcPixcels[si]);
			}
		}
	}
	
	
	//--------------------------------------------------------------------------------
	//--------------------------------------------------------------------------------
	/// <summary>
	/// 単色テクスチャの作成（１×１）
	/// </summary>
	//--------------------------------------------------------------------------------
	public static Texture2D CreateColorTexture(Color color)
	{
		// The loops cover the single pixel, and Apply uploads it so the texture can be drawn at
		// once.
		Texture2D texture = new Texture2D(1,1);
		for(int i = 0 ; i < texture.height ; i++){
			for(int j = 0 ; j < texture.width ; j++){
				texture.SetPixel(j,i,color);
			}
		}
		texture.Apply();
		return texture;
	}
}
