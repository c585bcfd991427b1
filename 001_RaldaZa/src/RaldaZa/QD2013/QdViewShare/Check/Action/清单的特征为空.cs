using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;


namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// Registered by attribute name; the check is the one of 清单特征为空 (a bill whose feature text is empty).
    /// </summary>
    [ElementCheckAttribute("清单的特征为空")]
    public class 清单的特征为空 : 清单特征为空
    {
    }
}
