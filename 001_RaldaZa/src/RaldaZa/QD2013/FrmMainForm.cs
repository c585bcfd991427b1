using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// What the program's main window keeps for the commands.
    /// </summary>
    public static class FrmMainForm
    {
        /// <summary>
        /// The conversion logs of the rations the last 工程量.重置定额编码 recoded, by ration (DBId), as they were before.
        /// </summary>
        public static readonly Dictionary<string, List<IMemento>> Hslogs = new Dictionary<string, List<IMemento>>();
    }
}
