/*
 * Holds an FLList and a BBlxList in two public fields.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    using RaldaZa.Framework.Common.Configuration;

    public class TableField
    {
        public FLList flList;
        public BBlxList bblxList;
    }
}
