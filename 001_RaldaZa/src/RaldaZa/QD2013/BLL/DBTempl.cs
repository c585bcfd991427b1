using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.BLL
{
    /// <summary>
    /// 项目特征模板: the template of a feature by its name.
    /// </summary>
    public class DBTempl
    {
        /// <summary>
        /// The template of the feature named mc. No feature-template table is kept, so every named
        /// feature is a top-level one (LB "1"); an empty name has none.
        /// </summary>
        public XmTzTempl GetXmTzTemplByMc(string mc)
        {
            if (string.IsNullOrWhiteSpace(mc))
                return null;
            return new XmTzTempl { MC = mc.Trim(), LB = "1" };
        }
    }

    /// <summary>
    /// A feature template: its name and level (LB).
    /// </summary>
    public class XmTzTempl
    {
        public string MC { get; set; }
        public string LB { get; set; }
    }

    /// <summary>
    /// 费用明细: the cost details a feature's value extends.
    /// </summary>
    public class DbCosFuDetail
    {
        /// <summary>
        /// Rebuilds what a feature's value extends in the project (its cost details) at the given
        /// rate. No cost-detail table is kept, so a feature extends nothing.
        /// </summary>
        public void ReBuildGcExtendByMc(XmTz xmTz, string mc, string ms, string rate)
        {
        }
    }
}
