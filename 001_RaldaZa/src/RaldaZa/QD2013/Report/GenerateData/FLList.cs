/*
 * Wraps a list of FL entries in one public field.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    using System.Collections.Generic;

    public class FLList
    {
        public List<FL> childItem;
    }
}
