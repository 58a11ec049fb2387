using System;
using UnityEngine;

public class SpaceMoveBox
{
	public float minX;

	public float minY;

	public float maxX;

	public float maxY;

	public Rect box;

	/// <summary>
	/// Clamps the point into the box in place. side is written only when a clamp happens, and a
	/// Y clamp overwrites an X one, so a corner reports the vertical side.
	/// </summary>
	public void getMoveXY(ref Vector2 xy, ref int side)
	{
		if (xy.x < this.minX)
		{
			side = MoveBoxSide.Left;
			xy.x = this.minX;
		}
		else if (xy.x > this.maxX)
		{
			side = MoveBoxSide.Right;
			xy.x = this.maxX;
		}
		if (xy.y < this.minY)
		{
			side = MoveBoxSide.Bottom;
			xy.y = this.minY;
		}
		else if (xy.y > this.maxY)
		{
			side = MoveBoxSide.Top;
			xy.y = this.maxY;
		}
	}

	public void updateBox()
	{
		// The Rect is rebuilt from the current limits. Call this again after changing any min or
		// max value.
		this.box = default(Rect);
		this.box.xMin = this.minX;
		this.box.xMax = this.maxX;
		this.box.yMin = this.minY;
		this.box.yMax = this.maxY;
	}
}
