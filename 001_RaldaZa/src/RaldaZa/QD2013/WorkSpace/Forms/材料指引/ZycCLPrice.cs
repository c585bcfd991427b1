
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// 重新分配材料: while it is held, the focused item's material prices are shared out again by the
    /// calculation; the window's button makes and drops it.
    /// </summary>
    public class ZycCLPrice
    {
        public ZycCLPrice(CalcController calc, XmItem focus)
        {
            this.Calc = calc;
            this.Focus = focus;
        }

        public CalcController Calc { get; private set; }

        public XmItem Focus { get; private set; }
    }
}
