/*
 * Routes calculation requests for bill items and content lines to the calculator of the workspace
 * their document is open in. Every path looks the calculator up afresh through CalcFactory.Calcer.
 * When the document or its workspace is missing, the work is skipped silently instead of failing.
 * HlItemCalc runs its steps through a wrapper that flags any exception as inner in an
 * InnerExceptionForCalc before rethrowing it.
 */
namespace RaldaZa.QD2013.Model.Calc
{
    /// <summary>
    /// 项目、含量计算器的工厂；计算交给文档所在工作区的计算器（ICalcer）
    /// </summary>
    public static class CalcFactory
    {
        /// <summary>
        /// 元素所在文档的工作区的计算器；文档未在工作区打开时为空
        /// </summary>
        public static ICalcer Calcer(Element element)
        {
            var document = element.Document;
            return document == null || document.Workspace == null ? null : document.Workspace.Calcer;
        }

        public static XmCalc CreateXmCalc(XmItem xmItem)
        {
            return new XmCalc(xmItem);
        }

        /// <summary>
        /// 含量计算器；计算中的异常在 exceptionForCalc 中标为内部异常
        /// </summary>
        public static HlItemCalc CreateHlItemCalc(HLItem hlItem, InnerExceptionForCalc exceptionForCalc)
        {
            return new HlItemCalc(hlItem, exceptionForCalc);
        }

        /// <summary>
        /// 含量计算器；isInner 为真时计算中的异常标为内部异常
        /// </summary>
        public static HlItemCalc CreateHlItemCalc(HLItem hlItem, bool isInner)
        {
            return new HlItemCalc(hlItem, new InnerExceptionForCalc { IsInnerException = isInner });
        }
    }

    /// <summary>
    /// 计算中出现的异常是否为计算内部的（可忽略的）异常
    /// </summary>
    public class InnerExceptionForCalc
    {
        public bool IsInnerException { get; set; }
    }

    /// <summary>
    /// 一个清单项目的计算
    /// </summary>
    public class XmCalc : ExtendCalc.Calc
    {
        private readonly XmItem _xmItem;

        public XmCalc(XmItem xmItem)
        {
            _xmItem = xmItem;
        }

        /// <summary>
        /// 重新计算项目（含工程量）
        /// </summary>
        public override void CalcXmSl()
        {
            // With no calculator, nothing is recalculated and no error is raised.
            CalcFactory.Calcer(_xmItem)?.CalcElement(_xmItem);
        }

        /// <summary>
        /// 按定额计算综合单价的取费，结果读入 zhDj
        /// </summary>
        public void CalcZhDjCjCxByDe(FyTable zhDj, object param, bool isKeepConst, bool skipSerializer)
        {
            FyTable calced = CalcFactory.Calcer(_xmItem)?.CalcZhdjByXmItem(_xmItem);
            // zhDj keeps its old contents when there is no calculator or the calculator returns no
            // table.
            if (calced != null)
            {
                zhDj.LoadFrom(calced);
            }
        }
    }

    /// <summary>
    /// 一条含量的计算
    /// </summary>
    public class HlItemCalc
    {
        private readonly HLItem _hlItem;
        private readonly InnerExceptionForCalc _exceptionForCalc;

        public HlItemCalc(HLItem hlItem, InnerExceptionForCalc exceptionForCalc)
        {
            _hlItem = hlItem;
            _exceptionForCalc = exceptionForCalc;
        }

        /// <summary>
        /// 按含量的设置计算它：计算它所在的项目（计算器只算目录、项目列表和项目，含量随项目算出）
        /// </summary>
        public void Settings()
        {
            // The owning item is calculated when there is one; otherwise the content line itself
            // is passed to the calculator.
            Run(() => CalcFactory.Calcer(_hlItem)?.CalcElement((Element)_hlItem.GetXmItem() ?? _hlItem));
        }

        /// <summary>
        /// 由系数计算式算出系数
        /// </summary>
        public void Xs()
        {
            // A formula that cannot be evaluated sets Xs to null rather than 0.
            Run(() => _hlItem.Xs = SortComPrint.CalcExpression(_hlItem.XsExp, out double xs) ? xs : (double?)null);
        }

        private void Run(System.Action action)
        {
            try
            {
                action();
            }
            catch
            {
                // The flag is only ever set to true here, never cleared. The same object can be
                // passed to several calculators through CreateHlItemCalc.
                if (_exceptionForCalc != null)
                {
                    _exceptionForCalc.IsInnerException = true;
                }
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
    }
}
