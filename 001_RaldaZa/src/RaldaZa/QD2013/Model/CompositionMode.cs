using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// How a bill item was composed (XmItem.CompositionMode). The program's code names no mode;
    /// None is the value of an item none was set for.
    /// </summary>
    public enum CompositionMode
    {
        None = 0,
    }
}
