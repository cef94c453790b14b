/*
 * Wraps Unity's Input as static state for mouse button 0, and adds flick detection and a
 * top-left-origin cursor position. Update must run once per frame before any getter is read. It
 * clears the one-frame flags and flick result first, so Down, Up and the flick direction hold only
 * for the frame in which Update saw the event. Callers can consume events early through
 * ClearFlingDirc and the Set methods. The thresholds are public static fields read from the screen
 * size when the type is first used.
 */
using UnityEngine;

/// <summary>
/// 入力支援クラス
/// </summary>
public class InputHelper : MonoBehaviour
{
	// フリックした方向
	public enum FlingDirc
	{
		None,	// なし
		Left,	// 左
		Right,	// 右
		Up,		// 上
		Down	// 下
	};
	private static bool isMouseInScreenPre;
	private static bool isMouseInScreenNow;
	private static bool isMouseButton;
	private static bool isMouseButtonDown;
	private static bool isMouseButtonUp;
	/// <summary>
	/// This flag is set only on a real release, while isMouseButtonUp is also set when the cursor
	/// leaves the screen.
	/// </summary>
	private static bool isMouseButtonUpForButton;

	// フリックの左右、上下それぞれに対して判定閾値を設定できる
	// 例えば左右に弾く動作は上下に弾く動作と比べて反応しやすい等の差をつくることが出来る
	// 指を動かした距離による判定
	public static float FlingDeltaXThreshold = ( Screen.width / 3 );
	/// <summary>
	/// Screen.height is an int, so the division truncates before conversion: a height of 1920 gives
	/// 640 and 1000 gives 333.
	/// </summary>
	public static float FlingDeltaYThreshold = ( Screen.height / 3 );

	// 指を動かした速度による判定
	public static float FlingVelXThreshold = Screen.width;
	/// <summary>
	/// The velocity thresholds are in pixels per second, so a flick must cover a full screen
	/// dimension per second on either axis.
	/// </summary>
	public static float FlingVelYThreshold = Screen.height;

	// フリックした方向
	private static FlingDirc flingDirc = FlingDirc.None;

	// ドラッグ開始位置
	private static Vector2 mouseDownStartPos = new Vector2( 0.0f, 0.0f );
	// ドラッグ開始時刻
	private static float mouseDownStartTime = Time.time;

	// (毎フレーム呼び出して欲しい)
	public static void Update()
	{
		// マウス位置 - 左上を原点に
		float mx = InputHelper.GetMousePositionX();
		float my = InputHelper.GetMousePositionY();

		// These resets come first so that events from earlier frames never persist.
		flingDirc = FlingDirc.None;
		isMouseButtonDown = false;
		isMouseButtonUp = false;
		isMouseButtonUpForButton = false;

		if (Input.GetMouseButtonDown(0)) {
			// The start position and time feed both CalcFlingDirc and CanButtonPush.
			mouseDownStartPos = new Vector2( mx, my );
			mouseDownStartTime = Time.time;
			isMouseButtonDown = true;
		}

		if (Input.GetMouseButtonUp(0)) {
			// The flick direction is computed only on the release frame.
			flingDirc = CalcFlingDirc( mx, my );
			isMouseButtonUp = true;
			isMouseButtonUpForButton = true;
		}

		isMouseInScreenPre = isMouseInScreenNow;
		isMouseInScreenNow = RectHelper.IsCollisionToPoint( new Rect( 0.0f, 0.0f, Screen.width, Screen.height ), mx, my );

		if ( ( isMouseInScreenPre == true ) &&
			 ( isMouseInScreenNow == false ) ) {
			// Dragging off screen counts as a release so drags can end, but it neither computes a
			// flick nor sets isMouseButtonUpForButton.
			isMouseButtonUp = true;
		}

		isMouseButton = Input.GetMouseButton( 0 );
	}


	//--------------------------------------------------------------
	// フリックの種類を算出する
	//--------------------------------------------------------------
	private static FlingDirc CalcFlingDirc( float x, float y )
	{
		FlingDirc dirc = FlingDirc.None; 

		float deltaX = x - mouseDownStartPos.x;
		float deltaY = y - mouseDownStartPos.y;
		float absDx = Mathf.Abs( deltaX );
		float absDy = Mathf.Abs( deltaY );

		// When press and release fall in the same frame, deltaT is 0 and both velocities become 0,
		// so only the distance test can match.
		float deltaT = Time.time - mouseDownStartTime;
		float velX = ( deltaT == 0 ) ? 0 : ( deltaX / deltaT );
		float velY = ( deltaT == 0 ) ? 0 : ( deltaY / deltaT );
		float absVx = Mathf.Abs( velX );
		float absVy = Mathf.Abs( velY );

		// Velocity is tested before distance. The faster axis wins, and a tie goes to horizontal.
		// For example, on a 1080 by 1920 screen, moving 300 px right in 0.2 s gives velX 1500,
		// which is above 1080, so the result is Right even though 300 is below the 360 distance
		// threshold.
		if ( ( absVx > FlingVelXThreshold ) || ( absVy > FlingVelYThreshold ) ) {
			// 速度による判定
			if ( absVx >= absVy ) {
				// 左右触り
				if ( velX < 0 ) {
					dirc = FlingDirc.Left;
				} else {
					dirc = FlingDirc.Right;
				}
			} else {
				// 上下触り
				if ( velY < 0 ) {
					// Y grows downward in top-left coordinates, so a negative velY is an upward
					// flick.
					dirc = FlingDirc.Up;
				} else {
					dirc = FlingDirc.Down;
				}
			}
		} else if ( absDx >= absDy ) {
			// 左右触り
			if ( absDx > FlingDeltaXThreshold ) {
				// 距離による判定
				if ( deltaX < 0 ) {
					dirc = FlingDirc.Left;
				} else {
					dirc = FlingDirc.Right;
				}
			}
		} else {
			// 上下触り
            if ( absDy > FlingDeltaYThreshold ) {
				// 距離による判定
				if ( deltaY < 0 ) {
					dirc = FlingDirc.Up;
				} else {
					dirc = FlingDirc.Down;
				}
			}
		}

		return dirc;
	}


	//--------------------------------------------------------------
	// フリックの種類初期化
	//--------------------------------------------------------------
	public static void ClearFlingDirc()
	{
		// Clearing lets one consumer take the flick so later readers in the same frame see None.
		flingDirc = FlingDirc.None;
	}

	//--------------------------------------------------------------
	// フリックの種類取得
	//--------------------------------------------------------------
	public static FlingDirc GetFlingDirc()
	{
		return flingDirc;
	}

	//--------------------------------------------------------------
	// マウス位置X取得
	//--------------------------------------------------------------
	public static float GetMousePositionX()
	{
		return Input.mousePosition.x;
	}

	//--------------------------------------------------------------
	// マウス位置Y取得
	//--------------------------------------------------------------
	public static float GetMousePositionY()
	{
		// Unity's mouse Y starts at the bottom. Flipping it makes y=0 the top edge, matching GUI
		// rects.
		return Screen.height - Input.mousePosition.y;
	}

	//--------------------------------------------------------------
	// マウスの左ボタン状態取得
	//--------------------------------------------------------------
	public static bool GetMouseButton()
	{
		return isMouseButton;
	}

	//--------------------------------------------------------------
	// マウスの左ボタン押下取得
	//--------------------------------------------------------------
	public static bool GetMouseButtonDown()
	{
		return isMouseButtonDown;
	}

	//--------------------------------------------------------------
	// マウスの左ボタン押下解除取得
	//--------------------------------------------------------------
	public static bool GetMouseButtonUp()
	{
		return isMouseButtonUp;
	}

	//--------------------------------------------------------------
	// マウスの左ボタン押下解除取得
	//--------------------------------------------------------------
	public static bool GetMouseButtonUpForButton()
	{
		return isMouseButtonUpForButton;
	}

	//--------------------------------------------------------------
	// マウスの左ボタン押下状態のセット
	//--------------------------------------------------------------
	public static void SetMouseButtonDown( bool flag )
	{
		// These setters let a caller consume a press or release so later checks in the same frame
		// ignore it.
		isMouseButtonDown = flag;
	}

	//--------------------------------------------------------------
	// マウスの左ボタン押下解除状態のセット
	//--------------------------------------------------------------
	public static void SetMouseButtonUp( bool flag )
	{
		isMouseButtonUp = flag;
	}

	//--------------------------------------------------------------
	// マウスの左ボタン押下解除状態のセット
	//--------------------------------------------------------------
	public static void SetMouseButtonUpForButton( bool flag )
	{
		isMouseButtonUpForButton = flag;
	}

	//--------------------------------------------------------------
	// ボタン入力可能取得
	//--------------------------------------------------------------
	public static bool CanButtonPush()
	{
		// 現在位置取得
		float mx = InputHelper.GetMousePositionX();
		float my = InputHelper.GetMousePositionY();

		// フリック方向の算出
		FlingDirc dirc = CalcFlingDirc( mx, my );
		if ( dirc == FlingDirc.None ) {
			return true;
		} else {
			return false;
		}
	}

	//--------------------------------------------------------------
	// マウス・スクロールの状態取得
	//--------------------------------------------------------------
	public static int GetMouseScrollWheelState()
	{
		// The wheel maps to 1 for positive axis, 2 for negative and 0 for no movement.
		float axis = Input.GetAxis( "Mouse ScrollWheel" );
		if ( axis > 0 ) {
			return 1;
		} else if ( axis < 0 ) {
			return 2;
		}
		return 0;
	}

	//--------------------------------------------------------------
	// キー状態取得
	//--------------------------------------------------------------
	public static bool GetKey( KeyCode keyCode )
	{
		return Input.GetKey( keyCode );
	}

	//--------------------------------------------------------------
	// キー押下状態取得
	//--------------------------------------------------------------
	public static bool GetKeyDown( KeyCode keyCode )
	{
		return Input.GetKeyDown( keyCode );
	}

	//--------------------------------------------------------------
	// キー押下解除状態取得
	//--------------------------------------------------------------
	public static bool GetKeyUp( KeyCode keyCode )
	{
		return Input.GetKeyUp( keyCode );
	}

	//--------------------------------------------------------------
	// タッチ取得
	//--------------------------------------------------------------
	public static int GetTouchCount()
	{
		return Input.touchCount;
	}
	
	//--------------------------------------------------------------
	// 加速度取得
	//--------------------------------------------------------------
	public static Vector3 GetAcceleration()
	{
		return Input.acceleration;
	}
	
	//--------------------------------------------------------------
	// 指定軸の取得
	//--------------------------------------------------------------
	public static float GetAxis( string axisName )
	{
		return Input.GetAxis( axisName );
	}

}
