using System;

namespace RaldaZa.QD2013.View
{
    /// <summary>
    /// A grid whose font size can be set; SetLayoutSkin tells that its layout changed.
    /// </summary>
    public interface ISetFontSize
    {
        void SetFontSize(int size);

        event EventHandler SetLayoutSkin;

        void SetStaticLayoutSkin(object sender, EventArgs e);
    }
}
