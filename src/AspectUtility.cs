using UnityEngine;

//! アスペクト比を計算し適切にカメラのビューポートを調整するクラス
/*! カメラのアスペクト比を調整して表示領域を最適化します。
  @note
  快適な描画結果を得る為のクラスで、DrawCallの減少等の 処理の軽量化を図る物ではありません。
 */
public class AspectUtility : MonoBehaviour
{
	public float	m_x_aspect	= 4;	// ! アスペクト比横
	public float	m_y_aspect	= 3;	// ! アスペクト比縦
	
	// 表示をアスペクト比にあわせ歪まないように自動補正
	void Awake ()
	{
		Camera	camera	= this.GetComponent<Camera>();

		Rect	rect	= calcAspect( m_x_aspect, m_y_aspect );
		camera.rect		= rect;
	}

	// アスペクト比を求める
	//! 指定されたアスペクト比との比率差を計算し、ビューポートに与えるデータを返します。
	/*! スクリーンのサイズとアスペクト比を計算し、(0.0f 〜 1.0f)の範囲内で返し、
	 * ビューポートに与える座標データを返します。
	 * x, yは左下を基準(0,0)に 右、上方向にデータを与える事で 座標を定める事が出来、
	 * 左下を基準で座標を定めます。
	 * @param[in] width  X軸方向の比率
	 * @param[in] height Y軸方向の比率
	 * @return 上記４値を与えた Rectオブジェクト
	 */
	public Rect
	calcAspect( float width, float height )
	{
		// Worked example: a 4:3 target on a 1920x1080 screen gives par = 1.778 / 1.333 = 1.333.
		// That is a pillar box with width 0.75 and x 0.125.
		float target = width/height;
		float window = (float)Screen.width/(float)Screen.height;
		float par = window/target;
		Rect rect = new Rect( 0, 0, 1, 1 );

		// When par is below 1, the screen is narrower than the target, so the height shrinks and
		// the view is centred vertically.
		if( 1.0f > par ) {
			// letter box
			rect.x		= 0;
			rect.y		= (1-par)/2;
			rect.width	= 1;
			rect.height	= par;
		} else {
			// pillar box
			float inv_par = 1.0f/par;

			rect.x		= (1-inv_par)/2;
			rect.y		= 0;
			rect.width	= inv_par;
			rect.height	= 1;
		}
		return rect;	
	}
}
