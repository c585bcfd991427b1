using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A unit project as the information-price choice reads it off the project: its tab (name and
    /// period), its bill name and whether it takes a machine-shift file (MachineSet 1).
    /// </summary>
    [Serializable]
    public class EngineerItem
    {
        public string TabName { get; set; }
        public string TabIndex { get; set; }
        public string BillName { get; set; }
        public int MachineSet { get; set; }
    }
}
