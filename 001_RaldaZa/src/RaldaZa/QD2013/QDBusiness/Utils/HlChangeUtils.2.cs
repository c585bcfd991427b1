using RaldaZa.Framework.Common;
using RaldaZa.Framework.Toosl;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.QMsg;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.QD2013.QDGC.Native;
using DevExpress.Spreadsheet;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using NPOI.XSSF.Util;
using System.CodeDom;

namespace RaldaZa.QD2013.QDBusiness.Utils
{
    /// <summary>
    /// 一般我说的合理化比较是指打开两个工程文件，进行比较
    /// </summary>
    public abstract class HlChangeUtils
    {
    }
}
