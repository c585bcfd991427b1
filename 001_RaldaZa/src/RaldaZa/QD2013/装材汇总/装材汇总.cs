using RaldaZa.QD2013;
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// 装材汇总 document view: each generated control is a new 装材汇总Form, the page its commands
    /// (ZchzViewAction) work on.
    /// </summary>
    public class 装材汇总 : DocumentViewExpansion
    {
        public override Control GenerateControl()
        {
            return new 装材汇总Form();
        }
    }
}
