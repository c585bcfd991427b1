/*
 * A TabPage that carries its own header corner radius, which CxTabControl.GetItemCornerRadius uses
 * before any per-page or control-wide value. The page follows the Changed event of its current
 * CornerRadius and invalidates its parent when that radius is edited in place or replaced.
 * ShouldSerializeItemCornerRadius and ResetItemCornerRadius follow the designer pattern: an
 * all-zero radius is not written out, and reset restores all zeros.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalmeVik;

[ToolboxItem(false)]
public class CxTabPage : TabPage
{
    private CornerRadius _itemCornerRadius;

    public CxTabPage()
    {
        _itemCornerRadius = new CornerRadius(0);
        _itemCornerRadius.Changed += OnItemCornerRadiusChanged;
    }

    [Category("Appearance")]
    [Description("The corner radius used to draw this tab page header.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public CornerRadius ItemCornerRadius
    {
        get
        {
            return _itemCornerRadius;
        }
        // Null becomes a new all-zero radius; the reference comparison skips reassigning the same
        // object, and the handler moves to the new instance.
        set
        {
            if (value == null)
            {
                value = new CornerRadius(0);
            }
            if (_itemCornerRadius != value)
            {
                _itemCornerRadius.Changed -= OnItemCornerRadiusChanged;
                _itemCornerRadius = value;
                _itemCornerRadius.Changed += OnItemCornerRadiusChanged;
                // Before the page is added to a control, Parent is null and nothing is
                // invalidated.
                base.Parent?.Invalidate();
            }
        }
    }

    private void OnItemCornerRadiusChanged(object? sender, EventArgs e)
    {
        base.Parent?.Invalidate();
    }

    public bool ShouldSerializeItemCornerRadius()
    {
        return !ItemCornerRadius.IsEmpty;
    }

    public void ResetItemCornerRadius()
    {
        ItemCornerRadius = new CornerRadius(0);
    }
}
