/*
 * Polls a Document every 500 ms after Start, recalculating it when its element is dirty and
 * rendering two templates from the settings into report text for subscribers. Start builds a fresh
 * CancellationTokenSource and TempleteCalcHelper, and the loop then runs on a Task or on the
 * calling thread until Stop cancels the token or the element is deleted. Each pass calls
 * UpdateReport, which renders through GetReportAsText only when OnUpdateReported has a handler.
 * GetReportAsText reuses its last result within 500 ms. On the Task path, status changes raise
 * OnStatusChanged from the worker thread. Setting must be assigned before Start or Open, which
 * otherwise do nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using QDInteface.Interface;

namespace RaldaZa.QD2013.QDBusiness.自动计算
{
    public class AutoCalcModel : IAutoCalcModel, IDisposable
    {
        public AutoCalcSetting Setting { get; set; }

        public event Action<string, string> OnUpdateReported;

        public event Action<AutoCalcStatus> OnStatusChanged;

        #region Field

        private readonly Document _document;
        private readonly IProjectCalctorHelper _calcHelper;
        private CancellationTokenSource _cancellationTokenSource;
        private TempleteCalcHelper _templeteCalcHelper;
        private AutoCalcStatus _status = AutoCalcStatus.None;

        private string _lastReport;
        private string _lastConfigReport;
        private DateTime? _lastReportTime;

        /// <summary>
        /// Every assignment raises OnStatusChanged, even when the value is unchanged, on whichever
        /// thread makes the assignment.
        /// </summary>
        public AutoCalcStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                if (OnStatusChanged != null)
                    OnStatusChanged(_status);
            }
        }

        #endregion Field

        #region Ctor

        public AutoCalcModel(Document document, IProjectCalctorHelper calcHelper)
        {
            _document = document;
            _calcHelper = calcHelper;
        }

        #endregion Ctor

        /// <summary>
        /// Returning false ends the polling loop once the element is deleted. A dirty element is
        /// fully recalculated before the report reads from it.
        /// </summary>
        private bool CheckOrCalcDocument()
        {
            if (_document.Element.Deleted)
                return false;

            if (_document.Element.ClDirty)
            {
                _document._CalcAll();
            }
            return true;
        }

        /// <summary>
        /// Throttles rendering: a call within 500 ms of the last rendering returns the cached pair.
        /// For example, calls at 0 ms, 300 ms and 600 ms render, reuse, then render again. The time
        /// is stamped before rendering starts.
        /// </summary>
        public Tuple<string, string> GetReportAsText()
        {
            var now = DateTime.Now;
            if (_lastReportTime != null &&
                ((now - _lastReportTime.Value).TotalMilliseconds < 500))
            {
                return new Tuple<string, string>(_lastReport, _lastConfigReport);
            }
            _lastReportTime = now;

            var tuple = OnGetReportAsText();
            _lastReport = tuple.Item1;
            _lastConfigReport = tuple.Item2; // 弃用
            return tuple;
        }


        /// <summary>
        /// Needs the _templeteCalcHelper created by Start. Data is prepared first, then both
        /// templates are filled with LocalFundValueFunc tried ahead of element lookups. The tuple
        /// puts the report first and the config second.
        /// </summary>
        private Tuple<string, string> OnGetReportAsText()
        {
            _calcHelper.数据准备();
            var config = _templeteCalcHelper.ReplaceByTemplete(
                Setting.ConfigTemplete, LocalFundValueFunc);
            var report = _templeteCalcHelper.ReplaceByTemplete(
                Setting.ReportTemplete, LocalFundValueFunc);
            return new Tuple<string, string>(report, config);
        }

        /// <summary>
        /// Supplies only the key 结果.工程造价, taken from GetGcZjCj. Returning false for every other key
        /// lets the template helper fall back to element data.
        /// </summary>
        private bool LocalFundValueFunc(string key, ref string value)
        {
            if (key == "结果.工程造价")
            {
                value = GetGcZjCj().ToString();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The target project cost (工程造价) of the setting; null without a setting or target.
        /// </summary>
        public double? TargetGcZj
        {
            get { return Setting == null || Setting.Target == null ? null : Setting.Target.GcZj; }
        }

        /// <summary>
        /// Whether the workspace keeps its current row while the running calculation refreshes it.
        /// </summary>
        public bool KeepCurRow { get; set; }

        /// <summary>
        /// Starts the polling on a task, so the view that opens it is not blocked.
        /// </summary>
        public void Open()
        {
            Start(true);
        }

        public void Close()
        {
            Stop();
        }

        /// <summary>
        /// With a token source, cancelling makes the running loop set Stop when it exits; without
        /// one, Stop is set at once. The source is kept after a loop ends, so a later Stop only
        /// cancels it again.
        /// </summary>
        public void Stop()
        {
            if (_cancellationTokenSource != null)
                _cancellationTokenSource.Cancel();
            else
                Status = AutoCalcStatus.Stop;
        }

        /// <summary>
        /// Each call replaces the token source without cancelling the previous one. The new helper
        /// reads the element cache once, at construction. With useTask false the loop runs on the
        /// caller and returns only after cancellation or deletion, so Stop has to come from another
        /// thread.
        /// </summary>
        public void Start(bool useTask)
        {
            if (Setting == null)
                return;

            _cancellationTokenSource = new CancellationTokenSource();
            _templeteCalcHelper = new TempleteCalcHelper(_document.Element);

            if (useTask)
                StartByTask();
            else
            {
                Status = AutoCalcStatus.Started;
                StartWork();
            }
        }

        /// <summary>
        /// Rendering is skipped when nobody listens, and the handler is checked again before it is
        /// raised.
        /// </summary>
        public void UpdateReport()
        {
            if (OnUpdateReported != null)
            {
                var tuple = GetReportAsText();

                if (OnUpdateReported != null)
                    OnUpdateReported(tuple.Item1, tuple.Item2);
            }
        }

        public double GetGcZjCj()
        {
            var result = _document.Element.I( CalcItems.工程造价含安全文明施工费 );
            return result;
        }

        /// <summary>
        /// The 500 ms sleep matches the GetReportAsText throttle window, so each pass usually
        /// renders anew. The check after the sleep avoids one more pass after cancellation. Working
        /// is set after every report.
        /// </summary>
        private Task StartByTask()
        {
            Status = AutoCalcStatus.Started;

            var token = _cancellationTokenSource.Token;
            return Task.Factory.StartNew(() =>
            {
                while (!token.IsCancellationRequested && CheckOrCalcDocument())
                {
                    UpdateReport();

                    Status = AutoCalcStatus.Working;
                    Thread.Sleep(500);
                    if (token.IsCancellationRequested)
                        break;
                }
                Status = AutoCalcStatus.Stop;
            });
        }

        /// <summary>
        /// Unlike the Task path, this loop never sets Working; status goes from Started straight to
        /// Stop.
        /// </summary>
        private void StartWork()
        {
            var token = _cancellationTokenSource.Token;
            while (!token.IsCancellationRequested && CheckOrCalcDocument())
            {
                UpdateReport();
                Thread.Sleep(500);
            }
            Status = AutoCalcStatus.Stop;
        }

        #region IDisposable

        /// <summary>
        /// Stops only if no cancellation was requested yet, then sets Unkonwn. Without a token
        /// source this raises OnStatusChanged twice, first with Stop and then with Unkonwn.
        /// </summary>
        public void Dispose()
        {
            if (_cancellationTokenSource == null || !_cancellationTokenSource.Token.IsCancellationRequested)
                Stop();

            Status = AutoCalcStatus.Unkonwn;
        }

        #endregion IDisposable
    }

    public class AutoCalcSetting
    {
        public TargetSetting Target { get; set; }
        public string ReportTemplete { get; set; }
        public string ConfigTemplete { get; set; }
        public AutoCalcSetting()
        {
        }

    }

    public class TargetSetting
    {
        public double? GcZj { get; set; }
    }
}
