/*
 * Implements IFjDzTranf and keeps a list of HLItem entries per instance.
 */
using RaldaZa.Framework.Common;
using RaldaZa.Framework.Common.CustormException;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDCommon.Utils;
using RaldaZa.QD2013.QDGC;
using RaldaZa.QD2013.QDGC.Native;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System.Collections.Generic;
using RaldaZa.Framework.Toosl;
using RaldaZa.QD2013.QDImportFiles;
using RaldaZa.Symbol.Api.Contracts.Model;
using RaldaZa.Symbol.Core;

namespace RaldaZa.QD2013.QDBusiness.文件类型转换
{
    /// <summary>
    /// The class implements IFjDzTranf directly and has no base class besides object.
    /// </summary>
    public class 导入国家标准xml文件 : IFjDzTranf
    {
        /// <summary>
        /// Not readonly, so the whole list may be replaced as well as edited.
        /// </summary>
        private List<HLItem> _hlItems;
    }
}
