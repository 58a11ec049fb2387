using UnityEngine;

/// <summary>
/// Bounces a moving unit off the side of its move box: checkContactSpace takes the side it was
/// clamped against, update mirrors the listener's heading off that side into reboundTRadian and
/// tells the listener.
/// </summary>
public class ReboundObject
{
    public Unit unit;

    public ReboundObjectDelegate listener;

    public float reboundTRadian;

    private int _side;

    public void start()
    {
        _side = 0;
    }

    public void checkContactSpace(int side)
    {
        _side = side;
    }

    public void update(float dt)
    {
        if (_side == 0)
        {
            return;
        }

        float radian = listener.reboundRadian();
        Vector2 v = FloatConvert.toV2(radian);
        // Left and right walls turn back the x part of the heading, top and bottom the y part,
        // and only when it still points into the wall.
        if ((_side == MoveBoxSide.Left && v.x < 0) || (_side == MoveBoxSide.Right && v.x > 0))
        {
            v.x = -v.x;
        }
        else if ((_side == MoveBoxSide.Bottom && v.y < 0) || (_side == MoveBoxSide.Top && v.y > 0))
        {
            v.y = -v.y;
        }
        _side = 0;
        reboundTRadian = Mathf.Atan2(v.y, v.x);
        listener.reboundSucc();
    }
}
