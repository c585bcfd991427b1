/*
 * Declares an ElementCheck subclass tagged 材料价格超出设定范围, a name that differs from the class name.
 */
using System;
using System.Windows.Threading;

using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.Check.Action
{
    [ElementCheckAttribute("材料价格超出设定范围")]
    public class 材料超出设定范围 : ElementCheck
    {
    }
}
