using UnityEngine;

/// <summary>
/// クレジットシーン
/// </summary>
public class Credit : BaseScene 
{
	#region Initialize
	/// <summary>
	/// このシーン固有の初期化 Awake時に実行される
	/// </summary>
	protected override void CommonAreaInitAwake()
	{
		
	}
	
	/// <summary>
	/// このシーン固有の初期化
	/// </summary>
	protected override void CommonAreaInit()
	{
		// The credits scene only has to start the Opening track; every other hook is left empty.
		SoundManager.Instance.PlayBGM((int)Enums.SoundListBGM.Opening);
	}
	
	/// <summary>
	/// このシーン固有の解放処理
	/// </summary>
	protected override void CommonAreaRelease()
	{
		
	}
	#endregion //Initialize
	
	#region Update&Draw
	/// <summary>
	/// このシーン固有の描画
	/// </summary>
	protected override void CommonAreaDraw (Rect areaRect)
	{
		
	}
	
	/// <summary>
	/// このシーン固有の更新
	/// </summary>
	protected override void CommonAreaUpdate ()
	{
		
	}
	
	/// <summary>
	/// ウィンドウ描画前に行う処理
	/// </summary>
	/// <param name="areaRect">Area rect.</param>
	protected override void PreWindowDraw (Rect areaRect)
	{
		
	}
	
	/// <summary>
	/// 最前面ウィンドウの描画
	/// </summary>
	protected override void ForegroundScreenDraw ()
	{
		
	}
	
	/// <summary>
	/// テキストフィールド描画
	/// </summary>
	/// <param name="areaRect">Area rect.</param>
	protected override void DrawTextField (Rect areaRect)
	{
		
	}
	#endregion //Update
	
	#region abstract method
	/// <summary>
	/// スクリーンエフェクト終了直後に呼ばれる
	/// </summary>
	protected override void OnScreenEffectFinish()
	{
		
	}

	/// <summary>
	/// テクスチャマネージャのモードを返す
	/// </summary>
	/// <returns>The texture manager mode.</returns>
	protected override TextureManager.Mode GetTextureManagerMode ()
	{
		// Tells the texture manager to use its credits set for this scene.
		return TextureManager.Mode.Credit;
	}
	#endregion //abstract method
}
