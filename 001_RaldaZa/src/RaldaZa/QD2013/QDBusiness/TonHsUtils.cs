/*
 * Performs ton conversions on a DE project item. Two lazily created TonHsHelper instances load the
 * same general configuration file, one by a relative path and one under the startup folder. ExecHs
 * finds the feature record for a material's catalog code and opens the project file it names. It
 * then rescales surcharge DEs and adds converted copies of the material item according to the
 * leading digits of its BH. Fixed extra DEs are added when no flag was raised. AddDeHs sends the
 * configured operation to the workspace as an XML Action, and ModifyDeXhlHs rewrites quantities of
 * matching data items in an undoable step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 清单定额吨换算:吨换算工具类
    /// </summary>
  public static partial class TonHsUtils
    {
      static TonHsHelper _tonHsHelper;

      public static TonHsHelper TonHsHelper
      {
          get
          {
              // Created on first access and kept for the rest of the process.
              if (_tonHsHelper == null)
              {
                  _tonHsHelper = new TonHsHelper();
                  _tonHsHelper.Load("Config/定额换算配置/通用/吨换算_通用.xml");
              }
              return _tonHsHelper;
          }
      }
      static TonHsHelper _sjHsHelper;

      public static TonHsHelper SjHsHelper
      {
          get 
          {
              if (_sjHsHelper == null)
              {
                  _sjHsHelper = new TonHsHelper();
                  // Same file name as TonHsHelper but located under CxApp.StartupPath. The two
                  // helpers are loaded and cached separately.
                  _sjHsHelper.Load(string.Format(@"{0}/定额换算配置/通用/吨换算_通用.xml", CxApp.StartupPath));
              }
              return _sjHsHelper;
          }
      }

        /// <summary>
        /// 执行工程定额文件的工料机吨量换算
        /// </summary>
        /// <param name="workspace">活跃文档控制台</param>
        /// <param name="deXmItem">工程定额文档项目</param>
        /// <param name="hlItem">工料机对象</param>
        /// <param name="hldata">工料机文件名称</param>
        /// <param name="hlmc">工料机名称</param>
        /// <param name="Tzlist">特征工程项目</param>
        /// <returns></returns>
      public static bool  ExecHs(IDocumentWorkspace workspace, XmItem deXmItem, HLItem hlItem, string hldata, string hlmc, List<TjItem> Tzlist)
        {
            var splitstr = "\u005c";
            // BH is split on splitstr's single character, and its first three segments are
            // rejoined with it. The result is the catalog code compared with AClbh of the feature
            // records; a BH with fewer segments is used whole.
            var bh = hlItem.BH;
            var hlbhs = bh.Split(splitstr[0]);
            var hldmbh = string.Join(splitstr, hlbhs.Take(3));

            var  ret = false;

            //拿到当前操作的工料机文件对应的目录BH,根据这个BH值在计算类别特征配置文件中找对应
            var TzItem = Tzlist.Where(p => p.Tjlx == "特征项").Where(p => p.AClbh == hldmbh).FirstOrDefault();

            // Only a TjItem of type "特征项" with that catalog code enables the conversion. Without
            // one, nothing is changed and false is returned.
            if (TzItem != null)
            {
                //a根据特征值在文件下面找对应的文件名称
                var plist = deXmItem.Lookup(p =>  p.Name.IndexOf(TzItem.JTName) >= 0);

                // plist needs at least one item whose name contains JTName, because its first
                // FilePath is the project opened here.
                var project = new XmItem((PathUtils.Combine(QDGlobalConfig.GcDir , plist[0].FilePath)));

                //寻找加价定额
                DEItem demc = null;
                //加辅定额
                var petype = new Func<string, DEItem>(type =>
                {
                    // "02" looks up the DE keyed "{Flmc}:{Fbzjf}" and "01" the DE keyed
                    // "{Flmc}:{Fbrgf}" in the opened project. Any other code gives null, and
                    // either lookup gives null when the project has no such DE.
                    if (type == "02")//增加78
                    {
                        demc = project[string.Format("{0}:{1}", GlobalFilterFunctions.GetFlmc(hlItem.AClbh), hlItem.Fbzjf)];
                        return demc;
                    }
                    else if (type == "01") // 增加79
                    {
                        demc = project[string.Format("{0}:{1}", GlobalFilterFunctions.GetFlmc(hlItem.AClbh), hlItem.Fbrgf)];
                        return demc;
                    }
                    else
                    {
                        return null;
                    }
                });

                var flag = false;
                //添加制作天车材料费明细
                if (TzItem.SJHS == "0")
                {
                    // With SJHS "0", the "01010070001fu" DE is added once, numbered by the count
                    // of GL items under the first "人级别" key, and the undo memento is pushed. flag
                    // is raised so the fixed extras at the end are skipped.
                    if (project["01010070001fu"] == null)
                    {
                        var edit = project.FbItems[0].TreeAdd2(
                        new DEItem()
                        {
                            RefXm = project,
                            No = string.Format("01010070001fu:{0}", project.FbItems[0].ThisRegInfo.AssetTypeKeys.Where(p => p == "人级别").FirstOrDefault().GetGLItems().Count),
                            Name = "制作天车材料费",
                            Regulation = "人工:制天车",
                            PSL = 1,
                            TxSL = 1
                        }
                    );
                        
                        var memetor=forMemetor();
                         ModifyUndo.AddUndo(memetor);
                    }

                    flag=true;
                }


                //如果是516
                if (hlItem.BH.StartsWith("516"))
                {
                    // The "02" DE's PSL is divided by the material's PSL, raised to 18 when below
                    // 18. PSL 12 divides by 18 and PSL 20 divides by 20.
                    DEItem dekw = petype("02");
                    if (dekw != null)
                    {
                        var jjpsl = hlItem.PSL;
                        if (hlItem.PSL < 18) { jjpsl = 18; }
                        dekw.PSL = dekw.PSL / jjpsl;
                    }
                    TonHsItem tonHsItem = TonHsUtils.TonHsHelper.GetHsItems("516A250").FirstOrDefault();
                    // A copy is added only when Dwj is non-zero and not null. Its quantity base is
                    // TxSL, or SL when TxSL is null or 0.
                    if (hlItem.Dwj != 0 && hlItem.Dwj != null)
                    {
                        var sl = (hlItem.TxSL == null || hlItem.TxSL == 0) ? hlItem.SL : hlItem.TxSL;
                        if (sl != null)
                        {
                            var count = sl;
                            // Example: a base of 10 gives 10 / 5 + 1 = 3. With Tj 2 from group
                            // "516A250", the copy gets SL and TxSL of 6.
                            count = count / 5.0 + 1;
                            var newhl = new HLItem()
                            {
                                BH = hlItem.BH,
                                MC = hlItem.MC,
                                GG = hlItem.GG,
                                DW = hlItem.DW,
                                Dwj = hlItem.Dwj,
                                TxDWJ = hlItem.TxDWJ,
                                JJ = hlItem.JJ,
                                Dh = hlItem.Dh,
                                PJJ = hlItem.PJJ,
                                AClbh = hlItem.AClbh,
                                DBSL = hlItem.DBSL,
                                Dh2 = hlItem.Dh2,
                                TxSL = hlItem.TxSL,
                                SL = hlItem.SL,
                                Parent = hlItem.Parent,
                                EditKind = hlItem.EditKind,
                                Editable = hlItem.Editable,
                                EditScope = hlItem.EditScope,
                                ExtInfos = hlItem.ExtInfos,
                                Index = hlItem.Index,
                                Status = hlItem.Status,
                                Sequence = hlItem.Sequence,
                                State = hlItem.State,
                            };

                            // The copy keeps every listed field of the original, then takes the
                            // new quantity and the name extended by HsTzJTName. AddDeHs runs
                            // before the copy is added to the first FbItem of GcGljfxFb.
                            newhl.SL = count * Convert.ToDouble(tonHsItem.Tj);
                            newhl.TxSL =newhl.SL;
                            var des = TzItem.HsTzJTName;
                            AddDeHs(TzItem, plist, workspace, deXmItem);
                            newhl.MC = hlItem.MC + des;
                            project.GcGljfxFb.FbItems[0].TreeAdd(newhl);
                        }
                    }
                }


                //自动填充换算系数+加辅
                DEItem dekw3 = petype("01");
                // petype("01") runs for every BH, but the division of TXXS by 8 applies only to
                // 516 items.
                if (dekw3 != null && hlItem.BH.StartsWith("516"))
                {
                    dekw3.TXXS = dekw3.TXXS / 8;
                }

                //如果是525或528 
                if (hlItem.BH.StartsWith("525") || hlItem.BH.StartsWith("528"))
                {
                    var dekw = petype("02");
                    if (dekw != null)
                    {
                        var jjpsl = hlItem.PSL;
                        // PSL below 5.5 becomes 5.5, between 5.5 and 7.5 becomes 7.5, and between
                        // 7.5 and 18 becomes 18. Exactly 5.5, exactly 7.5 and values of 18 or more
                        // divide by PSL itself. Example: PSL 6 divides by 7.5.
                        if (hlItem.PSL < 5.5) { jjpsl = 5.5; }
                        else if (hlItem.PSL > 5.5 && hlItem.PSL < 7.5) { jjpsl = 7.5; }
                        else if (hlItem.PSL > 7.5 && hlItem.PSL < 18) { jjpsl = 18; }
                        dekw.PSL = dekw.PSL / jjpsl;
                    }

                    TonHsItem tonHsItem = TonHsUtils.TonHsHelper.GetHsItems("525A056").FirstOrDefault();
                    if (hlItem.Dwj != 0 && hlItem.Dwj != null)
                    {
                        // Here the base is SL only. SL 3 gives 3 / 0.5 + 2 = 8, which is then
                        // multiplied by Tj of group "525A056".
                        var count = hlItem.SL;
                        if (count != 0 && count != null)
                        {
                            count=count/0.5+2;
                             var newhl = new HLItem()
                            {
                                BH = hlItem.BH,
                                MC = hlItem.MC,
                                GG = hlItem.GG,
                                DW = hlItem.DW,
                                Dwj = hlItem.Dwj,
                                TxDWJ = hlItem.TxDWJ,
                                JJ = hlItem.JJ,
                                Dh = hlItem.Dh,
                                PJJ = hlItem.PJJ,
                                AClbh = hlItem.AClbh,
                                DBSL = hlItem.DBSL,
                                Dh2 = hlItem.Dh2,
                                TxSL = hlItem.TxSL,
                                SL = hlItem.SL,
                                Parent = hlItem.Parent,
                                EditKind = hlItem.EditKind,
                                Editable = hlItem.Editable,
                                EditScope = hlItem.EditScope,
                                ExtInfos = hlItem.ExtInfos,
                                Index = hlItem.Index,
                                Status = hlItem.Status,
                                Sequence = hlItem.Sequence,
                                State = hlItem.State,
                            };

                            newhl.SL = count * Convert.ToDouble(tonHsItem.Tj);
                            newhl.TxSL = newhl.SL;
                            var des = TzItem.HsTzJTName;
                            AddDeHs(TzItem, plist, workspace, deXmItem);
                            newhl.MC = hlItem.MC + des;
                            project.GcGljfxFb.FbItems[0].TreeAdd(newhl);
                        }
                    }

                }


                //自动填充换算系数+加辅
                DEItem dekw2 = petype("01");
                // For 525 and 528 items the "01" DE's TXXS is divided by 5.
                if (dekw2 != null && (hlItem.BH.StartsWith("525") || hlItem.BH.StartsWith("528")))
                {
                    dekw2.TXXS = dekw2.TXXS / 5;
                }


                //如果是519的情况
                if (hlItem.BH.StartsWith("519"))
                {
                    var dekw = petype("02");
                    // Without the "02" DE the method returns true at once, skipping the 527 branch
                    // and the fixed extras.
                    if (dekw != null)
                    {
                        TonHsItem tonHsItem = TonHsUtils.TonHsHelper.GetHsItems("519A081").FirstOrDefault();
                        var jjpsl = hlItem.PSL;
                        // PSL below 7.5 becomes 7.5 and between 7.5 and 28 becomes 28; other
                        // values divide by PSL itself.
                        if (hlItem.PSL < 7.5) { jjpsl = 7.5; }
                        else if (hlItem.PSL > 7.5 && hlItem.PSL < 28) { jjpsl = 28; }
                        dekw.PSL = dekw.PSL / jjpsl;
                   


                    if (hlItem.Dwj != 0 && hlItem.Dwj != null)
                    {
                        // The copy's SL is SL times Tj of group "519A081", with no further
                        // scaling.
                        var count = hlItem.SL;
                        if (count != 0 && count != null)
                        {
                             var newhl = new HLItem()
                            {
                                BH = hlItem.BH,
                                MC = hlItem.MC,
                                GG = hlItem.GG,
                                DW = hlItem.DW,
                                Dwj = hlItem.Dwj,
                                TxDWJ = hlItem.TxDWJ,
                                JJ = hlItem.JJ,
                                Dh = hlItem.Dh,
                                PJJ = hlItem.PJJ,
                                AClbh = hlItem.AClbh,
                                DBSL = hlItem.DBSL,
                                Dh2 = hlItem.Dh2,
                                TxSL = hlItem.TxSL,
                                SL = hlItem.SL,
                                Parent = hlItem.Parent,
                                EditKind = hlItem.EditKind,
                                Editable = hlItem.Editable,
                                EditScope = hlItem.EditScope,
                                ExtInfos = hlItem.ExtInfos,
                                Index = hlItem.Index,
                                Status = hlItem.Status,
                                Sequence = hlItem.Sequence,
                                State = hlItem.State,
                            };
                            newhl.SL = count * Convert.ToDouble(tonHsItem.Tj);
                                newhl.TxSL = newhl.SL;
                            var des = TzItem.HsTzJTName;
                            AddDeHs(TzItem, plist, workspace, deXmItem);
                            newhl.MC = hlItem.MC + des;
                            project.GcGljfxFb.FbItems[0].TreeAdd(newhl);
                        }
                    }

                    }
                    else { return true; }
                }


                //如果是527
                if (hlItem.BH.StartsWith("527"))
                {
                    // flag is raised when file_containsiteim reports "牵引变压器架" for BgFilename.
                    if (file_containsiteim(project.BgFilename, "牵引变压器架")) { flag = true; }

                    // The surcharge rescale runs only when deXmItem itself has no "{Flmc}:{Fbrgf}"
                    // DE, and the DE is then taken from the opened project. PSL below 1 becomes 1,
                    // (1, 3.5) becomes 3.5, (3.5, 5) becomes 5, and (5, 10) becomes 10.
                    if (deXmItem[string.Format("{0}:{1}", GlobalFilterFunctions.GetFlmc(hlItem.AClbh), hlItem.Fbrgf)] == null)
                    {
                        DEItem dekw = project[string.Format("{0}:{1}", GlobalFilterFunctions.GetFlmc(hlItem.AClbh), hlItem.Fbrgf)];
                        if (dekw != null)
                        {
                            var jjpsl = hlItem.PSL;
                            if (hlItem.PSL < 1.0) { jjpsl = 1.0; }
                            else if (hlItem.PSL > 1.0 && hlItem.PSL < 3.5) { jjpsl = 3.5; }
                            else if (hlItem.PSL > 3.5 && hlItem.PSL < 5) { jjpsl = 5; }
                            else if (hlItem.PSL > 5.0 && hlItem.PSL < 10) { jjpsl = 10; }
                            dekw.PSL = dekw.PSL / jjpsl;
                        }
                    }
                        //吨换算添加
                        TonHsItem tonHsItem = TonHsUtils.TonHsHelper.GetHsItems("527A069").FirstOrDefault();
                        if (hlItem.Dwj != 0 && hlItem.Dwj != null)
                        {
                            var count = hlItem.TxSL;
                            if (count != 0 && count != null)
                            {
                                // Example: TxSL 4 and Tj 1.5 give count 8, SL 12 and TxSL 6. TxSL
                                // therefore ends up at the original TxSL times Tj.
                                count = count * 2;
                                var newhl = new HLItem()
                               {
                                   BH = hlItem.BH,
                                   MC = hlItem.MC,
                                   GG = hlItem.GG,
                                   DW = hlItem.DW,
                                   Dwj = hlItem.Dwj,
                                   TxDWJ = hlItem.TxDWJ,
                                   JJ = hlItem.JJ,
                                   Dh = hlItem.Dh,
                                   PJJ = hlItem.PJJ,
                                   AClbh = hlItem.AClbh,
                                   DBSL = hlItem.DBSL,
                                   Dh2 = hlItem.Dh2,
                                   TxSL = hlItem.TxSL,
                                   SL = hlItem.SL,
                                   Parent = hlItem.Parent,
                                   EditKind = hlItem.EditKind,
                                   Editable = hlItem.Editable,
                                   EditScope = hlItem.EditScope,
                                   ExtInfos = hlItem.ExtInfos,
                                   Index = hlItem.Index,
                                   Status = hlItem.Status,
                                   Sequence = hlItem.Sequence,
                                   State = hlItem.State,
                               };
                                newhl.SL = count * Convert.ToDouble(tonHsItem.Tj);
                                newhl.TxSL =newhl.SL / 2;
                                var des = TzItem.HsTzJTName;
                                newhl.MC = hlItem.MC + des;
                                var xh = "Q235热扎钢板";
                                // The copy and AddDeHs happen only for materials whose MC contains
                                // "Q235热扎钢板"; for other materials the built copy is discarded.
                                if (hlItem.MC.Contains(xh)) { AddDeHs(TzItem, plist, workspace, deXmItem); project.GcGljfxFb.FbItems[0].TreeAdd(newhl); };
                            }
                        }
                 }


                // flag is also raised by an ExtInfos entry whose Oprid is the two-digit
                // DataType.Hack value, then the two-digit HackObjKind.JJType value, then "V".
                // Values 3 and 7 would give "0307V".
                flag = flag || hlItem.ExtInfos.OfType<DataItem>().Where(x => x.Oprid == ((int)DataType.Hack).ToString("00") + ((int)HackObjKind.JJType).ToString("00") + "V").Count() > 0;


                // With no flag raised, three fixed DEs are added. Each is added only when its
                // number is absent, and each addition pushes its own undo memento.
                if (!flag)
                {
                    //加缝制方木桩
                    if (project["01040200002fu"] == null)
                    {
                        var edit = project.FbItems[0].TreeAdd2(
                            new DEItem()
                            {
                                RefXm = project,
                                No = string.Format("01040200002fu:{0}", project.FbItems[0].ThisRegInfo.AssetTypeKeys.Where(p => p == "人级别").FirstOrDefault().GetGLItems().Count),
                                Name = "缝制方木桩",
                                Regulation = "缝制方木桩",
                                PSL = 1,
                                TxSL = 1
                            }
                        );
                        var memetor = forMemetor();
                        ModifyUndo.AddUndo(memetor);
                    }

                    if (project["01040200003fu"] == null)
                    {
                        var edit = project.FbItems[0].TreeAdd2(
                            new DEItem()
                            {
                                RefXm = project,
                                No = string.Format("01040200003fu:{0}", project.FbItems[0].ThisRegInfo.AssetTypeKeys.Where(p => p == "人级别").FirstOrDefault().GetGLItems().Count),
                                Name = "接头卡盘",
                                Regulation = "接头卡盘",
                                PSL = 1,
                                TxSL = 1
                            }
                        );
                        var memetor = forMemetor();
                        ModifyUndo.AddUndo(memetor);
                    }

                    if (project["01040200009fu"] == null)
                    {
                        var edit = project.FbItems[0].TreeAdd2(
                            new DEItem()
                            {
                                RefXm = project,
                                No = string.Format("01040200009fu:{0}", project.FbItems[0].ThisRegInfo.AssetTypeKeys.Where(p => p == "人级别").FirstOrDefault().GetGLItems().Count),
                                Name = "制作安装防风圈",
                                Regulation = "制作安装防风圈",
                                PSL = 1,
                                TxSL = 1
                            }
                        );
                        var memetor = forMemetor();
                        ModifyUndo.AddUndo(memetor);
                    }
                }

            }

            // ret is not reassigned, so every path reaching here returns false. true comes only
            // from the early return in the 519 branch.
            return ret;
            
        }

      //添加一个定额操作
      public static void AddDeHs(TjItem TzItem, XmList plist, IDocumentWorkspace workspace, XmItem deXmItem)
      {
          ((Action)(() =>
          {
              // Needs the group named by HsTzName with at least one operation; otherwise nothing
              // is sent or saved.
              TonHsItem tonHsItem = TonHsUtils.TonHsHelper.GetHsItems(TzItem.HsTzName).FirstOrDefault();
              if (tonHsItem != null && tonHsItem.Oprs != null && tonHsItem.Oprs.Count > 0)
              {
                  // The Action names the first operation as Method. It passes FromFilename
                  // (jtFileName), ToFilename (JTName) and Path (the first FilePath in plist) as
                  // key/value pairs. After JSInvoke, the project owning deXmItem is saved.
                  XElement element = new XElement("Action",
                    new XElement("WorkSpace"),
                    new XElement("RefreshAction", "true"),
                    new XElement("State", "true"),
                    new XElement("Method", tonHsItem.Oprs[0].Name),
                    new XElement("MethodArgs",
                        new XElement("KeyValueOfstringstring",
                            new XElement("Key", "FromFilename"),
                            new XElement("Value", TzItem.jtFileName)),
                        new XElement("KeyValueOfstringstring",
                            new XElement("Key", "ToFilename"),
                            new XElement("Value", TzItem.JTName)),
                        new XElement("KeyValueOfstringstring",
                            new XElement("Key", "Path"),
                            new XElement("Value", plist[0].FilePath))));
                  workspace.JSInvoke(element);
                  ((IProject)((XmItem)deXmItem).Owner).Save();
              }
          }))();
      }
      //修改定额操作
      public static void ModifyDeXhlHs(TjItem TzItem, XmItem deXmItem)
      {
          var xms =deXmItem;
          var allData=new DataItem[0];
          // Where(s => true) keeps everything, so the first GcCatalog is used. Without one,
          // allData stays empty and the loop does nothing.
          var catalogs = xms.FbInfos.OfType<GcCatalog>().Where(s => true)
                                   .Select(s => s).FirstOrDefault();
          if(catalogs!=null)
          allData=catalogs.AllXDataItems.Where(s =>s.Name.Contains(TzItem.CLmc)).ToArray();
          // Every data item whose Name contains CLmc is cast to HLItem, and an item of another
          // type throws InvalidCastException.
          foreach (HLItem hl in allData)
          {
              var bh = hl.BH;
              XmItem axy = QDGlobalConfig.Xmtj;
              // Searches GL items of the current project's Dekws and HMDekws for one whose
              // ten-digit value from GetRegExpValue equals this item's BH. Union drops duplicate
              // items.
              var z = axy.Dekws.OfType<DEItem>().SelectMany(x => x.GLItems).Union(axy.HMDekws.OfType<DEItem>().SelectMany(x => x.GLItems))
                           .Where(y => bh == GlobalFilterFunctions.GetRegExpValue(y.BH, @"\d{10}")).FirstOrDefault();
              // A match needs the group HsTzName to exist with at least one operation, because the
              // FirstOrDefault results are dereferenced directly.
              if (z != null )
              {
                  //加个事务方法 如果事务错误，进行add操作
                  TonHsOpr tonHsOpr = TonHsUtils.TonHsHelper.GetHsItems(TzItem.HsTzName).FirstOrDefault().Oprs.FirstOrDefault();
                  // The old values are captured before the change so the undo action can restore
                  // all three.
                  var oldMc = hl.MC;
                  var oldSl = hl.SL;
                  var oldTxSl = hl.TxSL;
                  Action dos = () => {
                      hl.MC += TzItem.HsTzJTName;
                     // Example: z.SL 8 and Tj 1.5 give 12, which is halved to 6 and also becomes
                     // TxSL. A null z.SL or a negative product gives 0.
                     hl.SL = z.SL == null ? 0 : z.SL * Convert.ToDouble(tonHsOpr.Tj);
                     hl.SL = hl.SL < 0 ? 0 : hl.SL/2;
                     hl.TxSL = hl.SL;
                  };
                  Action undo = () =>
                  {
                      hl.MC = oldMc;
                      hl.SL = oldSl;
                      hl.TxSL = oldTxSl;
                  };
                  // DoAndAddUndoTry pairs the change with its undo action.
                  ModifyUndo.DoAndAddUndoTry(dos, undo);
              }
         }
      }
    }
}
