using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// Registered by attribute name; the check is the one of 奇数单引号 (an odd number of single quotes).
    /// </summary>
    [ElementCheckAttribute("特征存在奇数的半角单引号")]
    public class 特征存在奇数的半角单引号 : 奇数单引号
    {
    }
}
