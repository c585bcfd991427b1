/*
 * Loads replacement rows from the configuration file and applies them to matching items under the
 * group list fetched by name. LoadDataFile must run first, because DoExecWjtz only reads
 * jxythtzCfgItems. Nested callbacks share the irIndex counter, so replacements happen only while
 * the second HL item of a catalog or subcatalog is being visited. Each match overwrites DJ, BH,
 * MC, Gg and the 显示系数 field, then calls ExecGcgl.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.Framework.Extension;
namespace RaldaZa.QD2013.QDBusiness
{



    public class JxythWjtzXm : WjtzXm
    {

        /// <summary>
        /// Only LoadDataFile fills this list and it is never cleared, so loading twice appends
        /// duplicate rows. Lookups take the first row with a matching Bh.
        /// </summary>
        private List<JxythtzCfgItem> jxythtzCfgItems;
        public List<JxythtzCfgItem> JxythtzCfgItems { get { return jxythtzCfgItems; } }
        public UserModel UserModel;
        public JxythWjtzXm()
        {
            jxythtzCfgItems = new List<JxythtzCfgItem>();
        }


        public override void LoadDataFile()
        {
            var lines = File.ReadAllLines(WjtzConfigPath, RaldaZa.Utility.TextFile.DefaultCoding);
            // A file with fewer than two lines loads nothing. Otherwise every line, including the
            // first, goes through the same parse.
            if (lines.Length < 2) return;

            foreach (var line in lines)
            {
                // Tab-separated lines keep the empty fields between adjacent tabs, and the blank
                // check below rejects them. Lines without tabs split on runs of spaces.
                var valueCache = !line.Contains("	") ?
                    line.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries) : line.Split('	');
                string[] values = new List<string>(valueCache).ToArray();
                var empty = values.Length < 6 || values.Any(value => string.IsNullOrWhiteSpace(value));
                if (empty) continue;
                // Column 1 is ignored. For example, "A01 x 12.5 1.2 N S" gives Bh A01, RepDj 12.5,
                // XS 1.2, MC N and GG S.
                var tmpItem = new JxythtzCfgItem
                {
                    Bh = values[0],
                    RepDj = values[2].ToDouble(),
                    XS = values[3].ToDouble(),
                    MC = values[4],
                    GG = values[5],
                };
                jxythtzCfgItems.Add(tmpItem);
            }
        }
        public override void DoExecWjtz()
        {
            var jxythLbs = Xmpm.GetGroupKnotList("其他工程");
            jxythLbs.ForEach(jxythLb =>
            {
                jxythLb.CatalogVec.ForEach(catalog =>
                {
                    // The closures below share this counter. Only the pass with irIndex 1 (the
                    // second HL item) applies replacements.
                    var irIndex = 0;

                    System.Action<HLItem> funcHlAction = hl =>
                    {
                        System.Action<XmItem> funcXmAction = xm =>
                        {
                            if (irIndex != 1) return;
                            var xmItemRef = xm;
                            var tmpTzItem = jxythtzCfgItems.FirstOrDefault(item => item.Bh == xmItemRef.BH);


                            if (null != tmpTzItem)
                            {
                                // The item's memento is set from this HL item's Tag2 before its
                                // fields are overwritten.
                                var nextH = hl.Tag2 as IMemento;
                                xm.SetMemento(nextH);

                                if (tmpTzItem.MC != "粘结剂")
                                {
                                    xm.DJ = tmpTzItem.RepDj.ToDouble();
                                    xm.BH = tmpTzItem.Bh;
                                    xm.MC = tmpTzItem.MC;
                                    xm.Gg = tmpTzItem.GG;
                                }
                                else
                                {

                                    var nextNextH = hl.Tag2 as IMemento;
                                    xm.SetMemento(nextNextH);

                                    xm.DJ = tmpTzItem.RepDj.ToDouble();
                                    xm.BH = tmpTzItem.Bh;
                                    xm.MC = tmpTzItem.MC;
                                    xm.Gg = tmpTzItem.GG;
                                }


                                xm.SetValueField("显示系数", tmpTzItem.XS.ToDecimal());
                                // ExecGcgl runs after every matched item, not once per catalog.
                                ExecGcgl();

                            }

                        };


                        Xmpm.ForEachXmItemDynamic(null, funcXmAction);

                        irIndex = irIndex + 1;
                    };


                    ForEachKnot(catalog, funcHlAction, null);



                    System.Action<GCSerialize.GcGroup> funcKnotAction = knot =>
                    {

                        knot.Value.CatalogVec.ForEach(tmpCatalog =>
                        {
                            // The counter is reset so that each subcatalog again replaces only on
                            // its second HL item.
                            irIndex = 0;
                            ForEachKnot(tmpCatalog, funcHlAction, null);

                        });
                    };
                    //如果当前目录下有目录
                    ForEachKnot(null, null, funcKnotAction);



                });
            });
        }

    }
}
