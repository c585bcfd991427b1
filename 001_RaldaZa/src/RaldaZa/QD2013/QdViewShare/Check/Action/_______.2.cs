using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;


namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    /// <summary>
    /// Registered by attribute name; the class adds nothing to ElementCheck.
    /// </summary>
    [ElementCheckAttribute("清单的特征为空")]
    public class 清单的特征为空 : ElementCheck
    {
    }
}
