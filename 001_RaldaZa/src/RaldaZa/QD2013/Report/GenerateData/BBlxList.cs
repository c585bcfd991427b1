/*
 * Wraps a list of BBLX entries in one public field.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    using System.Collections.Generic;

    public class BBlxList
    {
        public List<BBLX> childItem;
    }
}
