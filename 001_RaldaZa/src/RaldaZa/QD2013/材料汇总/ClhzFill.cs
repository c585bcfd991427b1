/*
 * Gives every summary item with an empty BH a new code, working on a BackgroundWorker while the
 * calling thread waits and pumps window messages. BkClhzOptionWindow holds the worker and the
 * counts. _FillClhzByWHZDZJM collects the rows and the codes already taken before it starts,
 * assigns the new codes in the worker, and rebinds the model when the worker completes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// 后台汇总的进度：要做的条数、已做的条数，及做它的后台线程
    /// </summary>
    public class BkClhzOptionWindow
    {
        public BkClhzOptionWindow()
        {
            BackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true };
        }

        public BackgroundWorker BackgroundWorker { get; private set; }

        public int AllItemCount { get; set; }

        public int CalcedItemCount { get; set; }

        /// <summary> 最近报告的进度文字 </summary>
        public string Message { get; private set; }

        /// <summary> 开始后台汇总，等它做完（其间处理窗口消息） </summary>
        public void Run()
        {
            bool done = false;
            // Handlers are attached on each call; done is set when the worker finishes, which ends
            // the loop below.
            BackgroundWorker.ProgressChanged += (sender, e) => Message = e.UserState as string;
            BackgroundWorker.RunWorkerCompleted += (sender, e) => done = true;
            BackgroundWorker.RunWorkerAsync();
            while (!done)
            {
                // The completion event is posted back to this UI thread, so without pumping
                // messages it would never arrive and the loop would not end.
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
        }
    }

    /// <summary>
    /// 材料汇总的后台填写
    /// </summary>
    public static class ClhzFill
    {
        /// <summary> 补充编码的前缀 </summary>
        public const string SupplementaryPrefix = "BC";

        /// <summary>
        /// 给没有编码的汇总项补充编码：依次取 BC001、BC002…（跳过已用的编码），汇总项与其汇总的消耗量都取该编码；
        /// 每做一条以窗口为发送者调用 progress，做完调用 completed
        /// </summary>
        public static void _FillClhzByWHZDZJM(ClhzDataModel model, IDocumentWorkspace workspace, PropertyChangedEventHandler progress, RunWorkerCompletedEventHandler completed)
        {
            var win = new BkClhzOptionWindow();
            List<ClHzItem> rows = model.ListItem.Where(p => string.IsNullOrEmpty(p.BH)).ToList();
            // Existing codes are collected first so that generated codes never repeat one.
            var used = new HashSet<string>(model.ListItem.Select(p => p.BH).Where(p => !string.IsNullOrEmpty(p)));
            win.AllItemCount = rows.Count;
            win.BackgroundWorker.DoWork += (sender, e) =>
            {
                int no = 0;
                foreach (ClHzItem row in rows)
                {
                    string code;
                    do
                    {
                        // Numbers climb past taken codes: with BC001 and BC003 taken, two rows get
                        // BC002 and BC004. Past 999 the format gives four digits, as in BC1000.
                        no++;
                        code = SupplementaryPrefix + no.ToString("000");
                    }
                    while (used.Contains(code));
                    used.Add(code);
                    row.BH = code;
                    // The item's lines get the same code as the item.
                    foreach (HLItem line in row.hlItems)
                        line.BH = code;
                    win.CalcedItemCount++;
                    if (progress != null)
                        progress(win, new PropertyChangedEventArgs("CalcedItemCount"));
                }
            };
            if (completed != null)
                win.BackgroundWorker.RunWorkerCompleted += completed;
            win.BackgroundWorker.RunWorkerCompleted += (sender, e) => model.UpdateDataSource();
            win.Run();
        }
    }
}
