/*
 * Recalculates an item and keeps a snapshot of its review values in StoreXmValue; InitData drops
 * the snapshot.
 */
namespace RaldaZa.QD2013.Model.Calc.ZQCalc
{
    /// <summary>
    /// 含自定义人材机费用的项目计算：计算后取项目审前值的一份副本，写入副本不影响项目
    /// </summary>
    public class ZQCalc
    {
        private readonly XmItem _xmItem;

        public ZQCalc(XmItem xmItem)
        {
            _xmItem = xmItem;
        }

        public XmValueStoreInfo StoreXmValue { get; private set; }

        public void InitData()
        {
            StoreXmValue = null;
        }

        public void CalcXm()
        {
            CalcFactory.Calcer(_xmItem)?.CalcElement(_xmItem);
            // The values are cloned even when no calculator ran, so the snapshot can hold the
            // earlier values.
            StoreXmValue = _xmItem.SQ.Clone();
        }
    }
}
