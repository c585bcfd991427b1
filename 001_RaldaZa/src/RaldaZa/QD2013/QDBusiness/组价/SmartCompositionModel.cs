/*
 * Runs a batched "smart composition" query over XmItems and reports progress and per-item results
 * through events. Start sets Status to WORKING, runs StartWork on a task and blocks until it ends.
 * StartWork queues batches on a SmartThreadPool, polls them for completion, then calls the apply
 * step, and always sets Status back to FINISHED. Stop and Wait act through the shared cancellation
 * source and Status, so they only have an effect when called from another thread while Start is
 * blocked. ProgressCalcInfo turns counts of finished items into a whole-number percentage, and
 * QueryResult carries each batch's counts back to the polling loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RaldaZa.QD2013.Model.组价;
using RaldaZa.QD2013.Model;
using System.Threading;

namespace RaldaZa.QD2013.QDBusiness.组价
{
    /// <summary>
    /// 智能组价模型
    /// </summary>
    public class SmartCompositionModel
    {
        /// <summary>
        /// A new source is created on each Start. Stop sets it to null after cancelling, so code
        /// that reads it later has to allow for null.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Rebuilt on each query run from the number of items, so progress restarts at zero.
        /// </summary>
        private ProgressCalcInfo progressCalcInfo;

        /// <summary>
        /// 智能组价工作状态
        /// </summary>
        public SmartCompositionStatus Status { get; set; }

        /// <summary>
        /// 智能组价参数
        /// </summary>
        public SmartCompositionSetting Setting { get; set; }

        /// <summary>
        /// 所有工程项目
        /// </summary>
        public List<XmItem> XmItems { get; set; }

        /// <summary>
        /// 【事件】工作状态改变
        /// </summary>
        public event Action<SmartCompositionStatus> OnStatusChanged;

        /// <summary>
        /// 【事件】获取查询结果（并应用组价）
        /// </summary>
        public event Action<int, XmItem, List<QdxModelPlus>> OnQueryedResult;

        /// <summary>
        /// 【事件】进度更新事件
        /// </summary>
        public event Action<int> OnProgress;


        /// <summary>
        /// 处理任务执行进度事件
        /// </summary>
        /// <param name="percentage"></param>
        public void DoProgress(int percentage)
        {
            // Raised on whichever thread is polling the batches, which is the task thread started
            // by StartByTask, not the thread that called Start.
            if (OnProgress != null)
                OnProgress(percentage);
        }

        /// <summary>
        /// 开始执行组价任务
        /// </summary>
        public void Start()
        {
            // A second Start while one is WORKING is ignored. Starting again is allowed only from
            // IDEL or FINISHED.
            if (!CanWork())
                return;

            _cancellationTokenSource = new CancellationTokenSource();

            Status = SmartCompositionStatus.WORKING;
            // This first notification runs on the caller's thread; the FINISHED notification later
            // runs on the task thread.
            DoStatusChanged();

            // Blocks the caller until StartWork returns, so Start is synchronous even though the
            // work runs on a task.
            StartByTask().Wait();
        }

        /// <summary>
        /// 按照任务的方式开始组价工作
        /// </summary>
        /// <returns></returns>
        private Task StartByTask()
        {
            return Task.Factory.StartNew(() => StartWork());
        }

        /// <summary>
        /// 终止组价任务
        /// </summary>
        public void Stop()
        {
            // Only cancels the token; Status stays WORKING until StartWork's finally block sets
            // FINISHED.
            if (!IsWorking())
                return;

            _cancellationTokenSource.Cancel();
            _cancellationTokenSource = null;
        }

        /// <summary>
        /// 等待组价任务结束，超时则终止
        /// </summary>
        /// <param name="timeout"></param>
        public void Wait(TimeSpan timeout)
        {
            // Returns at once if nothing is running. Otherwise it polls Status every 100 ms; if
            // the timeout passes and the work is still WORKING, it cancels the token.
            if (!IsWorking())
                return;

            var beginTime = DateTime.Now;
            try
            {
                // Both conditions are checked again on each pass. With a 1 second timeout the loop
                // runs about ten times before it gives up.
                while (IsWorking() // 工作尚未结束
                    && (DateTime.Now - beginTime < timeout)) // 执行时间尚未超时
                {
                    Thread.Sleep(100);
                }
                // 超时仍未结束则终止
                if (IsWorking() && _cancellationTokenSource != null)
                    _cancellationTokenSource.Cancel();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 事件-工作状态改变
        /// </summary>
        private void DoStatusChanged()
        {
            if (OnStatusChanged != null)
            {
                // Handlers run synchronously inside the status change, so a slow handler delays
                // Start or the end of StartWork.
                OnStatusChanged(this.Status);
            }
        }

        /// <summary>
        /// 工作中？
        /// </summary>
        /// <returns></returns>
        private bool IsWorking()
        {
            // Only WORKING counts; IDEL and FINISHED both mean there is nothing to stop or wait
            // for.
            return Status == SmartCompositionStatus.WORKING;
        }

        /// <summary>
        /// 状态：是否可以开始
        /// </summary>
        /// <returns></returns>
        private bool CanWork()
        {
            return (Status == SmartCompositionStatus.IDEL
                || Status == SmartCompositionStatus.FINISHED);
        }


#region 【智能组价流程】

        /// <summary>
        /// 组价任务的业务逻辑
        /// </summary>
        private void StartWork()
        {
            try
            {
                #region 一、智能组价查询
                // Cancellation here ends the query early. The finally block below still sets
                // FINISHED and raises the event, so the model can be started again.
                QueryCompositionData(_cancellationTokenSource.Token);
                #endregion


                #region 二、应用智能组价结果
                ApplyCompositionData();
                #endregion
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                this.Status = SmartCompositionStatus.FINISHED;
                DoStatusChanged();
            }
        }

#region 1、查询组价信息

        /// <summary>
        /// 开始查询智能组价信息
        /// </summary>
        private void QueryCompositionData(CancellationToken? token)
        {
            // Items are keyed by Idx. ToDictionary throws on a duplicate Idx, and that exception
            // is not caught by StartWork's OperationCanceledException handler.
            var xmDictionary = this.XmItems.ToDictionary(t => t.Idx, t => t);
            var batchSize = this.Setting.QueryParams.BatchSize;
            var keys = xmDictionary.Keys.ToArray();

            // The full item count is the 100% mark that each completed batch advances toward.
            progressCalcInfo = new ProgressCalcInfo(keys.Length);

            int skip = 0;

            var pool = new SmartThreadPool(60 * 1000, this.Setting.QueryParams.MaxThreads);
            var workItems = new List<IWorkItemResult<QueryResult>>();
            try
            {
                while (true)
                {
                    if (token.HasValue && token.Value.IsCancellationRequested)
                        break;

                    // Keys are cut into consecutive batches. For example, 250 keys with BatchSize
                    // 100 give batches of 100, 100 and 50. A BatchSize of zero or less yields an
                    // empty first batch, so nothing is queued.
                    var subKeys = keys.Skip(skip).Take(batchSize).ToArray();
                    if (subKeys.Length == 0)
                        break;
                    // Each batch gets its own dictionary, so the lambda below captures a separate
                    // subDict for every work item.
                    var subDict = new Dictionary<int, XmItem>();

                    foreach (var ky in subKeys)
                    {
                        subDict.Add(ky, xmDictionary[ky]);
                    }

                    // Queued on the pool, which is built with the MaxThreads setting. The loop
                    // does not wait here; results are gathered by the polling loop below.
                    workItems.Add(pool.QueueWorkItem(() => DoQuery(subDict, token)));

                    skip += batchSize;
                }

                // Working copy: completed items are removed from it, while workItems keeps the
                // full list.
                var pending = new List<IWorkItemResult<QueryResult>>(workItems);
                while (pending.Count > 0)
                {
                    // On cancellation every batch that has not been collected is cancelled, and
                    // the loop exits without a final progress update.
                    if (token.HasValue && token.Value.IsCancellationRequested)
                    {
                        foreach (var item in pending)
                            item.Cancel();
                        break;
                    }

                    var completed = pending.Where(p => p.IsCompleted).ToList();
                    if (completed.Count == 0)
                    {
                        // Polls every 100 ms when no batch has finished since the last pass.
                        Thread.Sleep(100);
                        continue;
                    }

                    foreach (var item in completed)
                        pending.Remove(item);

                    // Progress advances by every item a batch handled, succeeded or failed. With
                    // 200 items, each is worth 0.5%; a batch with 90 successes and 10 failures
                    // adds 50.
                    progressCalcInfo.Next(completed.Sum(p => p.Result.SucceedCount + p.Result.FailItems.Count));
                    DoProgress(progressCalcInfo.GetProgress());
                }
            }
            finally
            {
                // Runs even when cancellation or an exception ends the loop early, so the pool's
                // threads are always shut down.
                pool.Shutdown();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="kp"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private QueryResult DoQuery(Dictionary<int, XmItem> kp, CancellationToken? token)
        {
            var result = new QueryResult();

            // The success count is the return value, and failed items are added to
            // result.FailItems. The callback forwards each result to OnQueryedResult and always
            // returns true.
            result.SucceedCount = BCD.QueryMgr.QueryComposition_LongVersion(kp.Values.ToList(), Setting.QueryParams, 
                Setting.ApplyConfig, new Func<int, XmItem, List<QdxModelPlus>, bool>((r, f, k) => { DoOnQueryedResult(r, f, k); return true; }), result.FailItems);
            return result;
        }
#endregion

#region 2、应用组价

        /// <summary>
        /// 应用组价
        /// </summary>
        private void ApplyCompositionData()
        {
        }
#endregion

#endregion


#region 【查询线程】

        /// <summary>
        /// 查询到可以应用的指标后，应用到当前系统中
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="xmItem"></param>
        /// <param name="compositions"></param>
        private void DoOnQueryedResult(int idx, XmItem xmItem, List<QdxModelPlus> compositions)
        {
            if (OnQueryedResult != null)
            {
                OnQueryedResult(idx, xmItem, compositions);
            }
        }
#endregion
    }


#region 相关辅助类

    /// <summary>
    /// 进度条计算器
    /// </summary>
    internal class ProgressCalcInfo
    {
        /// <summary>
        /// 一个工程项目占多少进度
        /// </summary>
        private readonly float _oneOfPercent;

        /// <summary>
        /// 当前进度
        /// </summary>
        private float _curProgress;

        internal ProgressCalcInfo(float maxXmCount, float percent = 100f)
        {
            // With zero items each unit is worth the whole percent, so the division never has a
            // zero divisor.
            _oneOfPercent = maxXmCount > 0 ? percent / maxXmCount : percent;
            _curProgress = 0;
        }

        /// <summary>
        /// 前进若干个工程项目的进度
        /// </summary>
        /// <param name="xmProgress"></param>
        internal void Next(float xmProgress)
        {
            // Accumulates as a float, so fractional shares are kept between calls. With 3 items
            // each unit adds about 33.33.
            _curProgress += xmProgress * _oneOfPercent;
        }

        /// <summary>
        /// 获取当前进度
        /// </summary>
        /// <returns></returns>
        internal int GetProgress()
        {
            // Truncates rather than rounds: 33.33 is reported as 33.
            return (int)_curProgress;
        }
    }

    /// <summary>
    /// 组价查询结果
    /// </summary>
    internal class QueryResult
    {
        /// <summary>
        /// 查询成功应用组价代码成功条数
        /// </summary>
        internal int SucceedCount { get; set; }

        /// <summary>
        /// 查询失败的组价应用结果
        /// </summary>
        internal List<XmItem> FailItems { get; set; }

        public QueryResult()
        {
            // Created empty here so the query can add failures and the progress sum can read Count
            // without a null check.
            FailItems = new List<XmItem>();
        }
    }

#region 智能组价配置

    /// <summary>
    /// 智能组价配置
    /// </summary>
    public class SmartCompositionSetting
    {
        /// <summary>
        /// 智能组价查询参数
        /// </summary>
        public ConfigOfQuery QueryParams { get; set; }

        /// <summary>
        /// 智能组价应用配置
        /// </summary>
        public ConfigOfApply ApplyConfig { get; set; }
    }

    /// <summary>
    /// 智能组价查询配置
    /// </summary>
    public class ConfigOfQuery
    {
        /// <summary>
        /// 每个清单主报价专享的数量
        /// </summary>
        public int NumberOfOneQd { get; set; }

        /// <summary>
        /// 每条清单指标数量限制
        /// </summary>
        public int NumberLimit { get; set; }

        /// <summary>
        /// 禁用查询条件组装步骤2
        /// </summary>
        public bool BanStageTwo { get; set; }

        /// <summary>
        /// 出现无效指标的阈值
        /// </summary>
        public int InvalidPercent { get; set; }

        /// <summary>
        /// 最高单价的大于等于的百分比
        /// </summary>
        public string DJMaxRate { get; set; }

        /// <summary>
        /// 最低单价的小于等于的百分比
        /// </summary>
        public string DJMinRate { get; set; }

        /// <summary>
        /// 选中的是单价还是含税单价
        /// <para>true 选中了单价，false 选中了含税单价</para>
        /// </summary>
        public bool IsGetOne { get; set; }

        /// <summary>
        /// 费用百分比
        /// </summary>
        public float Rate { get; set; }

        /// <summary>
        /// 查询条件的标签条件
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// 查询条件的用户ID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 查询条件的工程项目名称
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// 组价范围
        /// </summary>
        public ZjApplyRange ApplyRange { get; set; }

        /// <summary>
        /// 组价库
        /// </summary>
        public CompositionDataSource CompositionDataSource { get; set; }

        /// <summary>
        /// 清单编号匹配
        /// </summary>
        public bool MatchBH { get; set; }

        /// <summary>
        /// 清单名称匹配
        /// </summary>
        public bool MatchMC { get; set; }

        /// <summary>
        /// 特征匹配
        /// </summary>
        public bool MatchTZ { get; set; }

        /// <summary>
        /// 按时间排序
        /// </summary>
        public bool SortByTime { get; set; }

        /// <summary>
        /// 按热门排序
        /// </summary>
        public bool SortByHot { get; set; }

        /// <summary>
        /// 限制查询时间：起始
        /// </summary>
        public string BeginDate { get; set; }

        /// <summary>
        /// 限制查询时间：结束
        /// </summary>
        public string EndDate { get; set; }

        /// <summary>
        /// 每次查询清单条数
        /// </summary>
        public int BatchSize { get; set; }

        /// <summary>
        /// 多少个线程并行查询
        /// </summary>
        public int MaxThreads { get; internal set; }
    }

    /// <summary>
    /// 智能组价应用配置
    /// </summary>
    public class ConfigOfApply
    {
        /// <summary>
        /// 【组价内容设定】只对空清单进行组价
        /// </summary>
        public bool 只对空清单进行组价 { get; set; }

        /// <summary>
        /// 【组价内容设定】覆盖已有组价
        /// </summary>
        public bool 覆盖已有组价 { get; set; }

        /// <summary>
        /// 【组价内容设定】应用换算信息
        /// </summary>
        public bool 应用换算信息 { get; set; }

        /// <summary>
        /// 【组价内容设定】信息价重新加载
        /// </summary>
        public bool 信息价重新加载 { get; set; }
    }

#endregion

#endregion
}
