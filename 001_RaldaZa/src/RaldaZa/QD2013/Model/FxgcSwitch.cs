using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// An on/off setting of a sub-part work: its name, its default and whether it is on.
    /// </summary>
    [Serializable]
    public class FxgcSwitch
    {
        public string Sid { get; set; }

        public string Default { get; set; }

        public bool State { get; set; }
    }
}
