using RaldaZa.QD2013;
using System.Windows.Forms;
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// Document view that hosts the dialog. Every call builds a new UpdateZcForm.
    /// </summary>
    public class 装材汇总 : DocumentViewExpansion
    {
        public override Control GenerateControl()
        {
            return new UpdateZcForm();
        }
    }
}
