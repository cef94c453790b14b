/*
 * Static Rect helpers: a point-in-rectangle test, linear interpolation, component-wise addition,
 * offsetting and insetting by a margin.
 */
using UnityEngine;

public class RectHelper : Object
{
	public static bool IsCollisionToPoint(Rect rect,float x,float y)
	{
		// Edges are inclusive: a point exactly on xMin, xMax, yMin or yMax counts as inside.
		if ( rect.xMin > x)
		{
			return false;
		}
		if ( rect.xMax < x)
		{
			return false;
		}
		if ( rect.yMin > y)
		{
			return false;
		}
		if ( rect.yMax < y)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// t is not clamped, so values outside 0..1 extrapolate beyond from or to.
	/// </summary>
	public static Rect Lerp(Rect from, Rect to, float t)
	{
		float x = from.x + (to.x - from.x) * t;
		float y = from.y + (to.y - from.y) * t;
		float width = from.width + (to.width - from.width) * t;
		float height = from.height + (to.height - from.height) * t;
	
		return new Rect(x, y, width, height);
	}

	public static Rect Add(Rect src1,Rect src2)
	{
		return new Rect(src1.x + src2.x, src1.y + src2.y, src1.width + src2.width, src1.height + src2.height);
	}

	public static Rect Add(Rect rect, Vector2 offset)
	{
		return new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height);
	}

	/** 指定した四角形を指定した量の大きさ指定した位置に中心に拡大縮小します。 */
	public static Rect GetMarginRect(Rect rect,float margin)
	{
		// Shrinks the rect by margin on every side and keeps its centre: (0,0,100,50) with margin
		// 10 gives (10,10,80,30). A negative margin grows it.
		return new Rect(rect.x + margin, rect.y + margin, rect.width - (margin * 2), rect.height - (margin * 2));
	}
}
