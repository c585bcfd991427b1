using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CancellationToken = System.Threading.CancellationToken;
using QB.Core.DataModels;
using RaldaZa.QD2013.QDBusiness.Qb;
using RaldaZa.QD2013.QDBusiness.Utils;
using System.Windows.Forms;
using QB.Model.FJ;
using RaldaZa.Framework.Core.Common;
using RaldaZa.QD2013;
using Xunit;

namespace RaldaZa.Tests
{
    /// <summary>
    /// 清标检查: a bid's exchange file checked against the tender's through QB's evaluation.
    /// </summary>
    public class BidEvaluationJobsTests
    {
        private static QDXM Item(string code, string name, decimal quantity, decimal price)
        {
            return new QDXM { XMBM = code, XMMC = name, JLDW = "m3", GCSL = quantity, ZHDJ = price, HJ = quantity * price };
        }

        /// <summary>
        /// An exchange file with one unit project and one section holding the items.
        /// </summary>
        private static string WriteExchangeFile(string name, params QDXM[] items)
        {
            return WriteExchangeFile(name, new FBGC { FBGCMC = "土石方工程", Items = items.Cast<object>().ToArray() });
        }

        private static string WriteExchangeFile(string name, params FBGC[] sections)
        {
            string path = Path.Combine(Path.GetTempPath(), "raldaza-" + name + "-" + Guid.NewGuid().ToString("N") + ".xml");
            var file = new GCZJWJ
            {
                GCMC = "教学楼",
                DWGC = new[] { new DWGC { BH = "1", DWGCMC = "土建工程", FBGC = sections } }
            };
            ParseService.WriteToDocument(file, path);
            return path;
        }

        private static string[] Messages(string tender, string bid, string evaluation)
        {
            EvaluationResult result = QbUtils.GetReportOnly(tender, bid, null, new QbOptions(), new ZYItemsAmplitudeSetting(), evaluation, CancellationToken.None);
            Assert.Equal(evaluation, result.Name);
            return result.Results.Single().Results.Select(r => r.Message).ToArray();
        }

        /// <summary>
        /// Answers the next file dialogs (Mono's own dialog windows) with the paths in turn, as a user types them.
        /// </summary>
        private static Timer AnswerFileDialogs(params string[] paths)
        {
            var answered = new System.Collections.Generic.List<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible && !answered.Contains(f));
                if (form == null) return;
                answered.Add(form);
                if (answered.Count == paths.Length) timer.Stop();
                object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                var fields = typeof(FileDialog);
                ((ComboBox)fields.GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = paths[answered.Count - 1];
                ((Button)fields.GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void CheckProjectByQb_ListsTheChangedPriceAndTheItemTheBidLeftOut()
        {
            string tender = WriteExchangeFile("tender", Item("010101001001", "平整场地", 120m, 5.5m), Item("010101002001", "挖一般土方", 80m, 32m), Item("010103001001", "回填方", 60m, 18m));
            string bid = WriteExchangeFile("bid", Item("010101001001", "平整场地", 120m, 5.5m), Item("010101002001", "挖一般土方", 80m, 29.8m));
            AppWorkspace app = ProjectFileJobsTests.ShownApp();
            Form shown = null;
            try
            {
                object action;
                // The toolbar's and the 项目 menu's 清标检查 carry the command's name; the object factory makes it.
                Assert.True(SysConfig.Current.ActionManager.ObjectFactory.CreateInstance("Generic", "tsrBtnCheckProjectByQb1", out action));
                using (AnswerFileDialogs(tender, bid))
                {
                    ((IAppAction)action).PerformAction(app);
                }
                shown = Application.OpenForms.Cast<Form>().Single(f => f.Text == "清标检查");
                string[] lines = ((ListBox)shown.Controls["lstResults"]).Items.Cast<string>().ToArray();
                Assert.Equal(2, lines.Length);
                Assert.Contains(lines, l => l.Contains("综合单价不一致") && l.Contains("010101002001") && l.Contains("32") && l.Contains("29.8"));
                Assert.Contains(lines, l => l.Contains("投标文件缺少清单项目") && l.Contains("010103001001 回填方"));
            }
            finally
            {
                if (shown != null) shown.Close();
                File.Delete(tender);
                File.Delete(bid);
            }
        }

        [Fact]
        public void Evaluations_FindATotalThatIsNotQuantityTimesPrice_AndASectionTheBidLacksOrAdds()
        {
            QDXM wrongTotal = Item("010101002001", "挖一般土方", 80m, 32m);
            wrongTotal.HJ = 2600m;
            string tender = WriteExchangeFile("tender", new FBGC { FBGCMC = "土石方工程", Items = new object[] { Item("010101002001", "挖一般土方", 80m, 32m) } },
                new FBGC { FBGCMC = "砌筑工程", Items = new object[] { Item("010401001001", "砖基础", 20m, 410m) } });
            string bid = WriteExchangeFile("bid", new FBGC { FBGCMC = "土石方工程", Items = new object[] { wrongTotal } },
                new FBGC { FBGCMC = "混凝土工程", Items = new object[0] });
            try
            {
                Assert.Equal(new[] { "清单金额与单价×工程量不等：010101002001 挖一般土方，80×32=2560，合价2600" }, Messages(tender, bid, "报价一致性"));
                Assert.Equal(new[] { "投标文件缺少：土建工程/砌筑工程", "投标文件多出：土建工程/混凝土工程" }, Messages(tender, bid, "组价评标"));
            }
            finally
            {
                File.Delete(tender);
                File.Delete(bid);
            }
        }

        [Fact]
        public void NewProjectSettings_ListTheEvaluationsTheControllerRuns_AndTheDefaultTemplatesAddCommandNamesItsItems()
        {
            var settings = new QB.Main.Modules.Domain.ProjectSettings();
            Assert.Equal(new[] { "清单评审", "组价评标", "主要项目评审", "主要材料评审", "报价一致性" }, settings.EvalItems.Select(e => e.Name));
            Assert.Equal("QB.Core.Evaluations.CompareQdEvaluation", settings.EvalItems[0].FullClassName);
            Assert.Equal(2, settings.CalcTemplate.Decimals);

            var view = new QB.Core.ViewModels.CalcTemplateViewModel { calcItem = settings.CalcTemplate };
            view.AddItemCommand.Execute(null);
            view.AddItemCommand.Execute(null);
            Assert.Equal(new[] { "@1", "@2" }, settings.CalcTemplate.CalcItems.Select(i => i.Variable));
            view.SelectedItem = settings.CalcTemplate.CalcItems[0];
            view.RemoveItemCommand.Execute(null);
            Assert.Equal("@2", settings.CalcTemplate.CalcItems.Single().Variable);
        }
    }
}
