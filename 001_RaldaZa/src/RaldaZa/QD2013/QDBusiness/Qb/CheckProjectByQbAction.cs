using System.Linq;
using System.Threading;
using System.Windows.Forms;
using QB.Core.DataModels;
using RaldaZa.QD2013.QDBusiness.Utils;

namespace RaldaZa.QD2013.QDBusiness.Qb
{
    /// <summary>
    /// 清标检查: checks a bid's exchange file against the tender's. The user picks the tender's file and
    /// then the bid's; QB's evaluation (QbUtils.GetReportOnly) compares their bills, and a window lists
    /// each difference it found (items left out or added, other quantities, other unit prices).
    /// </summary>
    [Cmd("tsrBtnCheckProjectByQb1")]
    internal sealed class CheckProjectByQbAction : AppWorkspaceAction
    {
        private const string FileFilter = "电子标书文件(*.xml)|*.xml|所有文件(*.*)|*.*";

        public override void PerformAction(IAppWorkspace appWorkspace)
        {
            string zbfilePath = AskFile("选择招标文件");
            if (zbfilePath == null)
            {
                return;
            }
            string tbfilePath = AskFile("选择投标文件");
            if (tbfilePath == null)
            {
                return;
            }
            EvaluationResult result = QbUtils.GetReportOnly(zbfilePath, tbfilePath, null, new QbOptions(), new ZYItemsAmplitudeSetting(), null, CancellationToken.None);
            ListBox list = new ListBox { Dock = DockStyle.Fill, Name = "lstResults" };
            foreach (BidderResult bidderResult in result.Results)
            {
                list.Items.AddRange(bidderResult.Results.Select(r => (object)(bidderResult.Bidder.Name + "：" + r.Message)).ToArray());
                if (bidderResult.IsValid)
                {
                    list.Items.Add(bidderResult.Bidder.Name + "：清单与招标文件一致");
                }
            }
            Form form = new Form { Text = "清标检查", Width = 720, Height = 420, StartPosition = FormStartPosition.CenterParent };
            form.Controls.Add(list);
            form.Show();
        }

        private static string AskFile(string title)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Title = title, Filter = FileFilter })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }
}
