using System.Collections.Generic;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.VersionUpdate
{
    /// <summary>
    /// The information price upgrade (信息价升级): each open project reads the prices of its information-price file
    /// and machine-shift file (Info.InformationFile, Info.MachineSetFile); its lines take the price of their code
    /// and the project is calculated again. What was upgraded is told, and so is a project with no such file or whose
    /// file is gone.
    /// </summary>
    public class PriceUpdate
    {
        public void Finish()
        {
            IDataProvider dataProvider = Global.AppWorkspace.DataProvider;
            var missing = new List<string>();
            int upgraded = 0;
            foreach (KeyValuePair<string, IDocumentWorkspace> pair in dataProvider.DocumentWorkspaces)
            {
                Document document = pair.Value.Document;
                if (document == null || Global.AppWorkspace.IsPlaceholder(pair.Value))
                    continue;
                TempleteInfo info = document.Info ?? new TempleteInfo();
                if (string.IsNullOrEmpty(info.InformationFile) && string.IsNullOrEmpty(info.MachineSetFile))
                {
                    missing.Add(document.DefaultName + "：工程没有选择信息价与机械台班文件");
                    continue;
                }
                List<CxXxjDbLibrary.XxjPriceItem> infoPrices = Read(info.InformationFile, "信息价", false, document, missing);
                List<CxXxjDbLibrary.XxjPriceItem> machinePrices = Read(info.MachineSetFile, "机械台班", true, document, missing);
                if (infoPrices == null && machinePrices == null)
                    continue;
                if (infoPrices != null)
                    document.ListInfoPrice = infoPrices;
                if (machinePrices != null)
                    document.ListMachineSet = machinePrices;
                foreach (HLItem line in document.GetHlItems(true, true))
                {
                    CxXxjDbLibrary.XxjPriceItem price = document.ListInfoPrice.FirstOrDefault(p => p.Bh == line.BH)
                        ?? document.ListMachineSet.FirstOrDefault(p => p.Bh == line.BH);
                    if (price != null)
                    {
                        line.DJ = price.Price;
                        line.Da = price.Price;
                    }
                }
                dataProvider.DoCalcDocumentEx(document);
                upgraded++;
            }
            if (upgraded > 0)
                missing.Insert(0, "已升级" + upgraded + "个工程的信息价。");
            if (missing.Count == 0)
                missing.Add("没有打开的工程。");
            System.Windows.Forms.MessageBox.Show(Global.AppWorkspace, string.Join(System.Environment.NewLine, missing), "信息价升级");
        }

        /// <summary>The prices of the file (machine-shift prices when machines); null when none is set or it is gone.</summary>
        private static List<CxXxjDbLibrary.XxjPriceItem> Read(string file, string kind, bool machines, Document document, List<string> missing)
        {
            if (string.IsNullOrEmpty(file))
                return null;
            if (!File.Exists(file))
            {
                missing.Add(document.DefaultName + "：" + kind + "文件不存在：" + file);
                return null;
            }
            var db = new CxXxjDbLibrary.CxXxjDbManager(file);
            List<CxXxjDbLibrary.XxjPriceItem> prices = machines ? db.GetMachineSetList() : db.GetInfoPriceList();
            db.Close();
            return prices;
        }
    }
}
