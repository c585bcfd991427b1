/*
 * A problem-analysis error whose Check does nothing. Its mend runs through Operation, which calls
 * DefaultSet. DefaultSet calls Back only when the row is selected and the document has no member
 * under the fixed Guid. GetParams always succeeds, and Index is kept in this class's own field.
 */
using System;
using RaldaZa.QD2013.Model;
using System.Windows.Forms;
using RaldaZa.QD2013.QdViewShare.费用项调整.Services;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    public partial class AdjustFyError : DocumentError
    {
#region 变量
        RaldaZa.QD2013.QdViewShare.费用项调整.Base.FilesHelper filesHelper;
        int _Index = 0;
#endregion

#region 属性

        public override int Index { get { return _Index; } set { _Index = value; } }

#endregion

#region 静态方法
        public static AdjustFyError CheckAndCrate(CheckArg arg) {
            AdjustFyError adjustFyError = new AdjustFyError(arg);
            
            adjustFyError.Check();
            return adjustFyError;
        }
        #endregion

#region 方法
        public override void Check()
        {
        }
        public override void DefaultSet()
        {
            if (!IsSelect) return;
            // When the document already has a member under this Guid, Back is not called and the
            // document is left as it is.
            if (Arg.Document.HaveMemberByGuid(new Guid("9AA61DB5-6ED5-4386-A7BC-13A9046DB15B"))) return;
            Back();
        }

        public override bool GetParams()
        {
            return true;
        }

        public override bool Operation()
        {
            DefaultSet();
            return true;
        }
    }
    #endregion
}
