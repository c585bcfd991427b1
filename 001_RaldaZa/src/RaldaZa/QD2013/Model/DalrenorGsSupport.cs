/*
 * Small helpers for the estimate summary: an error box, a code builder, decimal arithmetic, the
 * catalog calc type, and a singleton that collects first-part results and announces them.
 * DataObserver expects its Set methods to be called before Notify, because subscribers read its
 * properties when notified.
 */
using System;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 估算汇总的提示窗口
    /// </summary>
    public static class CJFormInit
    {
        /// <summary>
        /// 以错误图标的提示框显示 message
        /// </summary>
        public static void ShowError(string message)
        {
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// 估算汇总的系统编码
    /// </summary>
    public static class ToolUtil
    {
        /// <summary>
        /// 项目 engId 的第 index 个系统费用编码（0 第一部分、1 第二部分、2 第三部分、5 招标量），写作 "engId-index"
        /// </summary>
        public static string GetSystemCode(int engId, int index)
        {
            // Example: engId 12 and index 5 give "12-5".
            return string.Format("{0}-{1}", engId, index);
        }
    }

    /// <summary>
    /// 以 decimal 计算的金额算式：From.Instance(a).Mult().GetValue(b) 为 a×b，Plus() 为 a+b
    /// </summary>
    public sealed class From
    {
        private readonly decimal _value;
        private Func<decimal, decimal, decimal> _operation;

        private From(decimal value)
        {
            _value = value;
        }

        public static From Instance(double value)
        {
            // Casting double to decimal throws OverflowException for NaN, infinities and values
            // beyond decimal's range.
            return new From((decimal)value);
        }

        public From Mult()
        {
            // Each call replaces the stored operation, so whichever of Mult or Plus was called
            // last wins.
            _operation = (a, b) => a * b;
            return this;
        }

        public From Plus()
        {
            _operation = (a, b) => a + b;
            return this;
        }

        /// <summary>
        /// 以所选运算算出本值与 other 的结果；未选运算时为本值
        /// </summary>
        public double GetValue(double other)
        {
            if (_operation == null)
                return (double)_value;
            // Working in decimal avoids binary rounding: Instance(0.1).Plus().GetValue(0.2) adds
            // 0.1 and 0.2 exactly and returns 0.3.
            return (double)_operation(_value, (decimal)other);
        }
    }

    /// <summary>
    /// 估算汇总结果的通知：先记下第一部分的值与招标量，Notify 时交给订阅者
    /// </summary>
    public sealed class DataObserver
    {
        public static DataObserver Instance { get; } = new DataObserver();

        /// <summary>
        /// Notify 时触发
        /// </summary>
        public event Action<DataObserver> Changed;

        /// <summary>
        /// These values stay until they are set again; Notify does not clear them.
        /// </summary>
        public double FirstZbslResult { get; private set; }

        public int FirstRow { get; private set; }

        public int FirstColumn { get; private set; }

        public double FirstJe { get; private set; }

        public string FirstDw { get; private set; }

        public void SetFirstZbslResult(double zbsl)
        {
            FirstZbslResult = zbsl;
        }

        public void SetFirstValues(int row, int column, double je, string dw)
        {
            FirstRow = row;
            FirstColumn = column;
            FirstJe = je;
            FirstDw = dw;
        }

        public void Notify()
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot leave a null delegate to invoke.
            var changed = Changed;
            if (changed != null)
                changed(this);
        }
    }

    /// <summary>
    /// 工程目录的计算类别（GcCatalog.GCType 的值）
    /// </summary>
    public enum CalcItemType
    {
        Normal = 0,
        Custom = 1,
    }

    public static class CalcItemTypeExtensions
    {
        public static int ToInt(this CalcItemType type)
        {
            return (int)type;
        }
    }
}
