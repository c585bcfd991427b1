/*
 * Event data that carries a settable WinForms Control as its Parent.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.Framework.Core
{
    public class Wait2Args : EventArgs
    {
        public Control Parent { get; set; }
    }
}
