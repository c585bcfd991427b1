using DevExpress.Spreadsheet;
using System.Data.OleDb;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Utils;
using RaldaZa.QD2013.Dictionarys;
using RaldaZa.QD2013.Base.ViewExpansions;
using DevExpress.XtraSpreadsheet;
using RaldaZa.QD2013.GLFactory;
using RaldaZa.Framework.Common;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 帮助类。在Excle文档修改某些操作后进行位置的调整(增加或删除行或列、其它)
    /// </summary>
    public abstract class WorkspaceUtils
    {
    }
}
