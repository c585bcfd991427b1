using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// How a bill item was composed (XmItem.CompositionMode); no mode is named by the program's
    /// code, so an item reads as 0 until one is set.
    /// </summary>
    public enum CompositionMode
    {
    }
}
