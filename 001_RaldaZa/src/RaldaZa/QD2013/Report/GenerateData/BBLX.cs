/*
 * Holds a name string and a list of CONDITION entries.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    using System.Collections.Generic;

    public class BBLX
    {
        public string BBMC;
        public List<CONDITION> childItem;
    }
}
