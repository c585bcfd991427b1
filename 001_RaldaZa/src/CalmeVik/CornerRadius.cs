/*
 * Holds four per-corner radii, each clamped to zero or more, which CxTabControl and CxTabPage read
 * when drawing tab headers. Changes made through the corner setters raise the internal Changed
 * event so an owner can repaint. The constructors clamp the same way but raise nothing, since no
 * handler can be attached yet. The TypeConverter attribute ties the type to CornerRadiusConverter,
 * which lets a property grid expand the four corners and rebuild the object.
 */
using System;
using System.ComponentModel;

namespace CalmeVik;

[TypeConverter(typeof(CornerRadiusConverter))]
public class CornerRadius
{
    private int _topLeft;

    private int _topRight;

    private int _bottomRight;

    private int _bottomLeft;

    /// <summary>
    /// Backing delegate for Changed; it stays null until a handler is added, so SetCorner uses a
    /// null-conditional invoke.
    /// </summary>
    private EventHandler? _changed;

    public int TopLeft
    {
        get
        {
            return _topLeft;
        }
        set
        {
            SetCorner(ref _topLeft, value);
        }
    }

    public int TopRight
    {
        get
        {
            return _topRight;
        }
        set
        {
            SetCorner(ref _topRight, value);
        }
    }

    public int BottomRight
    {
        get
        {
            return _bottomRight;
        }
        set
        {
            SetCorner(ref _bottomRight, value);
        }
    }

    public int BottomLeft
    {
        get
        {
            return _bottomLeft;
        }
        set
        {
            SetCorner(ref _bottomLeft, value);
        }
    }

    /// <summary>
    /// Internal, so only code in this assembly can subscribe; add and remove combine the delegates
    /// on _changed.
    /// </summary>
    internal event EventHandler? Changed
    {
        add
        {
            _changed = (EventHandler)Delegate.Combine(_changed, value);
        }
        remove
        {
            _changed = (EventHandler)Delegate.Remove(_changed, value);
        }
    }

    /// <summary>
    /// Clamps to 0 before comparing, so setting -5 on a corner that is already 0 stores nothing and
    /// raises nothing; only a real change of the stored value notifies subscribers.
    /// </summary>
    private void SetCorner(ref int corner, int value)
    {
        int num = Math.Max(0, value);
        if (corner != num)
        {
            corner = num;
            _changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public CornerRadius(int radius)
    {
        _topLeft = Math.Max(0, radius);
        _topRight = Math.Max(0, radius);
        _bottomRight = Math.Max(0, radius);
        _bottomLeft = Math.Max(0, radius);
    }

    public CornerRadius(int topLeft, int topRight, int bottomRight, int bottomLeft)
    {
        _topLeft = Math.Max(0, topLeft);
        _topRight = Math.Max(0, topRight);
        _bottomRight = Math.Max(0, bottomRight);
        _bottomLeft = Math.Max(0, bottomLeft);
    }

    /// <summary>
    /// Lets an int stand in for a CornerRadius: 8 gives all four corners 8, and -3 gives all four
    /// corners 0.
    /// </summary>
    public static implicit operator CornerRadius(int radius)
    {
        return new CornerRadius(radius);
    }

    /// <summary>
    /// True only when all four corners are 0; CxTabPage.ShouldSerializeItemCornerRadius uses it to
    /// skip writing out an all-zero radius.
    /// </summary>
    [Browsable(false)]
    public bool IsEmpty
    {
        get
        {
            if (TopLeft == 0 && TopRight == 0 && BottomRight == 0)
            {
                return BottomLeft == 0;
            }
            return false;
        }
    }

    /// <summary>
    /// CornerRadiusConverter returns this text when a CornerRadius is converted to string.
    /// </summary>
    public override string ToString()
    {
        return $"TopLeft={TopLeft}, TopRight={TopRight}, BottomRight={BottomRight}, BottomLeft={BottomLeft}";
    }
}
