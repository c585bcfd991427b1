using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// Registered by attribute name with no members of its own.
    /// </summary>
    [ElementCheckAttribute("特征存在奇数的半角单引号")]
    public class 特征存在奇数的半角单引号 : ElementCheck
    {
    }
}
