using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

using NPOI;
using NPOI.HPSF;
using NPOI.HSSF;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.POIFS;
using NPOI.Util;
using NPOI.XSSF.UserModel;


namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// Registered by attribute name; the check is the one of 同材不同价 (one material at several prices).
    /// </summary>
    [ElementCheckAttribute("相同材料出现多个价格")]
    public class 相同材料出现多个价格 : 同材不同价
    {
    }
}
