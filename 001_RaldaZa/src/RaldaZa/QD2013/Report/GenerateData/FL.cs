/*
 * Holds a name, a table name and a list of ITEM entries.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    using System.Collections.Generic;

    public class FL
    {
        public string MC;
        public string TABLEMC;
        public List<ITEM> childItem;
    }
}
