using System;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// The mark a main-material replacement leaves on a match item; detaching it takes it off the item.
    /// </summary>
    public class ZyClfgMark
    {
        private readonly Action _detach;

        public ZyClfgMark(Action detach)
        {
            _detach = detach;
            IsChecked = true;
        }

        public bool IsChecked { get; set; }

        public void DetachMark()
        {
            IsChecked = false;
            _detach();
        }
    }
}
