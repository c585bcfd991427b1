// Members of DocumentRoot that nothing calls yet, moved here unchanged from DocumentRoot.cs: Sync goes
// through another catalog model (Catalog.All/Childs/Sync, Bidding.Name/CurData, Bidder.Coefficient) and
// CheckVer through a Config.SystemVersion/MinFileVersion, none of which is written. This file joins the
// build once they compile.
using System;
using System.Collections.Generic;
using System.Linq;

namespace QB.Model
{
    public partial class DocumentRoot
    {
        public void Sync()
        {
            // Bidder i is paired with tender document i and bid document i, so nothing is written
            // unless the tender documents and bidders are equal in count.
            if (zbDocuments.Count != bidders.Count)
                return;
            for (int i = 0; i < ZBDocuments.Count; i++)
            {
                var catalogs = ZBDocuments[i].RootCatalog.All;
                foreach (var item in catalogs)
                {
                    foreach (var bidding in item.Childs)
                    {
                        // Each bidding under every tender catalog takes bidder i's coefficient as
                        // its DJXS, when it has current data.
                        if (bidding.CurData != null)
                            bidding.CurData.DJXS = bidders[i].Coefficient;
                        // The bid document's catalog is matched to the tender catalog by name;
                        // only the first match gets its same-named biddings updated.
                        var sc = TBDocuments[i].RootCatalog.All.FirstOrDefault(d => d.Name == item.Name);
                        if (sc != null)
                            foreach (Bidding b in sc.Childs)
                            {
                                if (b.Name == bidding.Name && b.CurData != null)
                                    b.CurData.DJXS = bidders[i].Coefficient;
                            }
                    }
                }
                // The tender root catalog is synced only after all of its biddings hold the new
                // coefficients.
                this.ZBDocuments[i].RootCatalog.Sync();
            }


        }

        // 对比版本，若低于市版文件最低版本则不予打开
        public bool CheckVer(out string message)
        {
            // Only guideline versions that parse as whole numbers are collected, from both bid and
            // tender documents; others are skipped.
            var hatw = new List<decimal>();
            this.tbDocuments.ToList().ForEach(f =>
            {
                System.Int32 ssww = 0;
                if (System.Int32.TryParse(f.GuidelineVersion, out ssww))
                    hatw.Add(ssww);
            });
            this.zbDocuments.ToList().ForEach(f =>
            {
                System.Int32 ssww = 0;
                if (System.Int32.TryParse(f.GuidelineVersion, out ssww))
                    hatw.Add(ssww);
            });
            // With no readable version, the file opens with no message.
            if (!hatw.Any())
            {
                message = null;
                return true;
            }
            // For example, versions 30 and 32 against a system version of 31: the maximum, 32, is
            // higher, so the file is refused with a message.
            if (hatw.Max() > Config.SystemVersion) 
            {
                message = "本系统版本低于文件版本。市版文件版本" + System.Int32.Parse(hatw.Max().ToString()) +
                          "，本系统版本" + (Config.SystemVersion/10) + "，文件无法打开。"
                          + "如有问题，请及时联系我公司";
                return false;
            }
            else
            {
                // A version below the minimum throws instead of returning false.
                if (hatw.Min() < Config.MinFileVersion)
                {
                    message = "本系统文件版本过低，市版文件最低版本要求" + Config.MinFileVersion + "，本系统当前文件版本" + hatw.Min();
                    throw new System.Exception(message);
                }
                message = null;
                return true;
            }
        }
    }
}
