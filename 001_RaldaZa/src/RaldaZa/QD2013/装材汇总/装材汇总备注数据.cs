using System;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// What the remarks pane shows; SetKeyEvent takes a grid's request to move to it.
    /// </summary>
    public class 装材汇总备注数据
    {
        /// <summary>
        /// How many times a grid asked to move to the remarks.
        /// </summary>
        public int KeyEventCount { get; private set; }

        public void SetKeyEvent(object sender, EventArgs e)
        {
            this.KeyEventCount++;
        }
    }
}
