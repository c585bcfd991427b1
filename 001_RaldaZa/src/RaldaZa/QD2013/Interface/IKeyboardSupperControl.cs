using System;

namespace RaldaZa.QD2013.Interface
{
    /// <summary>
    /// A control that asks, by keyboard, for the focus to go to the pane on its right.
    /// </summary>
    public interface IKeyboardSupperControl
    {
        event EventHandler SetSplitRight;
    }
}
