/*
 * Loads a fixed XML file from config_data under the startup path the first time any static
 * property is read or set. The file yields two ZcYsItem objects, built from the zc and abs
 * elements with one fixed name, plus a list of names from sy/cy. Each ZcYsItem holds three ZcYsQd
 * entries, RyQd and QyQd under code Z0004 and CyQd under Z0005, each with a list of ZcYsDe rows.
 * The Merge methods copy formula text and conditions from caller lists into those rows by matching
 * BH, and the ClearSl methods zero Sl values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public static class ZcYsDeConfig
    {
        /// <summary>
        /// Acts as the loaded flag: Init assigns it before reading the file, so Init's body runs at
        /// most once per process.
        /// </summary>
        private static string _configPath;

        private static ZcYsItem _zcYsItem;

        private static ZcYsItem _sbYsItem;

        private static List<string> _yslx;

        static ZcYsDeConfig()
        {

        }

        private static void Init()
        {
            if (!string.IsNullOrEmpty(_configPath))
            {
                return;
            }
            _configPath = System.Windows.Forms.Application.StartupPath + @"/config_data/空心板自动匹配配置.xml";

            var element = XElement.Load(_configPath);

            // First throws when no zc element has that name, and a zc element lacking a name
            // attribute throws on Value; the abs lookup below behaves the same way.
            var xLine = element.Elements("zc").Where(x => x.Attribute("name").Value == "2017省补").First();
            _zcYsItem = new ZcYsItem(xLine);

            var xLine2 = element.Elements("abs").Where(x => x.Attribute("name").Value == "2017省补").First();
            _sbYsItem = new ZcYsItem(xLine2);

            // A missing sy element makes Elements throw; cy entries with an absent or empty name
            // are dropped.
            var xCys = element.Element("sy").Elements("cy");
            _yslx = new List<string>();
            foreach (var cys in xCys)
            {
                if (cys.Attribute("name") != null && !string.IsNullOrEmpty(cys.Attribute("name").Value))
                {
                    _yslx.Add(cys.Attribute("name").Value);
                }
            }
        }

        public static ZcYsItem ZcYsItem
        {
            get
            {
                if (_zcYsItem == null)
                {
                    // Any getter triggers the whole load, which fills all three fields together.
                    Init();
                }
                return _zcYsItem;
            }
            set
            {
                if (_zcYsItem == null)
                {
                    // Loading before assigning keeps a later Init, triggered by another property,
                    // from replacing the assigned value with the file's; since Init runs once, an
                    // assigned null stays null.
                    Init();
                }
                _zcYsItem = value;
            }
        }

        public static ZcYsItem SbYsItem
        {
            get
            {
                if (_sbYsItem == null)
                {
                    Init();
                }
                return _sbYsItem;
            }
            set
            {
                if (_sbYsItem == null)
                {
                    Init();
                }
                _sbYsItem = value;
            }
        }

        public static List<string> Yslx
        {
            get
            {
                if (_yslx == null)
                {
                    Init();
                }
                return _yslx;
            }
            set
            {
                if (_yslx == null)
                {
                    Init();
                }
                _yslx = value;
            }
        }
    }

    public class ZcYsItem
    {
        /// <summary>
        /// Builds the three entries with fixed codes and defaults, then fills only MC and SL from
        /// children of the element. DW stays "%" and every Des list starts empty here.
        /// </summary>
        public ZcYsItem(System.Xml.Linq.XElement element)
        {
            RyQd = new ZcYsQd();
            RyQd.BH = "Z0004";
            RyQd.MC = "";
            RyQd.DW = "%";
            RyQd.SL = 0;

            QyQd = new ZcYsQd();
            QyQd.BH = "Z0004";
            QyQd.MC = "";
            QyQd.DW = "%";
            QyQd.SL = 0;

            CyQd = new ZcYsQd();
            CyQd.BH = "Z0005";
            CyQd.MC = "";
            CyQd.DW = "%";
            CyQd.SL = 0;

            // Children with another code are ignored; if a code repeats, the last child wins.
            foreach (var ysXml in element.Elements())
            {
                var qd = new ZcYsQd(ysXml);
                if (qd.BH == "Z0004")
                {
                    // One Z0004 child feeds both RyQd and QyQd, so the two share name and
                    // quantity.
                    RyQd.MC = qd.MC;
                    RyQd.SL = qd.SL;

                    QyQd.MC = qd.MC;
                    QyQd.SL = qd.SL;
                }
                else if (qd.BH == "Z0005")
                {
                    CyQd.MC = qd.MC;
                    CyQd.SL = qd.SL;
                }
            }
        }

        /// <summary>
        /// Each incoming entry is routed by BH to update units and existing de rows; an empty or
        /// null list resets instead. Rows are never added or removed here, only updated in place.
        /// </summary>
        public void MergeZcYsQd(List<ZcYsQd> zcYsQds)
        {
            if (zcYsQds.IsNotNullOrEmpty())
            {
                zcYsQds.ForEach(qd =>
                {
                    // For RyQd, each existing de row takes TJ and SlExp from the incoming row with
                    // the same BH.
                    if (qd.BH == "Z0004")
                    {
                        RyQd.DW = qd.DW;
                        RyQd.Des.IfNotListNullDo(des =>
                        {
                            if (qd.Des.IsNotNullOrEmpty())
                            {
                                des.IfNotListNullDo(de =>
                                {
                                    var newDe = qd.Des.FirstOrDefault(x => x.BH == de.BH);
                                    if (newDe.IsNotNullOrEmpty())
                                    {
                                        de.TJ = newDe.TJ;
                                        de.SlExp = newDe.SlExp;
                                    }
                                    else
                                    {
                                        // A row with no incoming match keeps its TJ and SlExp but
                                        // has its Sl zeroed.
                                        de.ClearSl();
                                    }
                                });
                            }
                                
                        });
                        
                        // QyQd only takes the unit and the SlExp of a J0060 row; its other rows
                        // are left untouched.
                        QyQd.DW = qd.DW;
                        (qd.Des == null ? null : qd.Des.FirstOrDefault(de => de.BH == "J0060")).IfNotNullDo(de =>
                        {
                            QyQd.Des.FirstOrDefault(x => x.BH == de.BH).IfNotNullDo(qyqdde =>
                            {
                                qyqdde.SlExp = de.SlExp;
                            });
                        });
                    }
                    else
                    {
                        // Every code other than Z0004 updates CyQd, not only Z0005.
                        CyQd.DW = qd.DW;
                        CyQd.Des.IfNotListNullDo(des =>
                        {
                            if (qd.Des.IsNotNullOrEmpty())
                            {
                                des.IfNotListNullDo(de =>
                                {
                                    var newDe = qd.Des.FirstOrDefault(x => x.BH == de.BH);
                                    if (newDe.IsNotNullOrEmpty())
                                    {
                                        de.TJ = newDe.TJ;
                                        de.SlExp = newDe.SlExp;
                                    }
                                    else
                                    {
                                        de.ClearSl();
                                    }
                                });
                            }
                        });
                    }
                });
            }
            else
            {
                // With no input, RyQd's unit becomes "/" and every de row's Sl is zeroed; the
                // entries' own SL values are kept.
                RyQd.DW = "/";
                RyQd.Des.IfNotListNullDo(des =>
                {
                    des.IfNotListNullDo(de => de.ClearSl());
                });

                CyQd.Des.IfNotListNullDo(des =>
                {
                    des.IfNotListNullDo(de => de.ClearSl());
                });

                QyQd.Des.IfNotListNullDo(des =>
                {
                    des.IfNotListNullDo(de => de.ClearSl());
                });
            }

            // CyQd keeps its unit only when it equals RyQd's: with "m3" and "m3" it stays, with
            // "%" against "m3", or after the empty-input reset, it becomes "/".
            if (CyQd.DW != RyQd.DW)
            {
                CyQd.DW = "/";
            }
        }

        /// <summary>
        /// Copies SlExp and TJ from each incoming row into every row with the same BH in all three
        /// entries, so one row can update several entries. Unmatched rows keep their values, and Sl
        /// is not copied.
        /// </summary>
        public void MergeZcYsDe(List<ZcYsDe> zcYsQds)
        {
            if (zcYsQds.IsNotNullOrEmpty())
            {
                zcYsQds.ForEach(qd =>
                {
                    var originQd = RyQd.Des.FirstOrDefault(x=>x.BH == qd.BH);
                    if (originQd.IsNotNullOrEmpty())
                    {
                        originQd.SlExp = qd.SlExp;
                        originQd.TJ = qd.TJ;
                    }

                    originQd = CyQd.Des.FirstOrDefault(x => x.BH == qd.BH);
                    if (originQd.IsNotNullOrEmpty())
                    {
                        originQd.SlExp = qd.SlExp;
                        originQd.TJ = qd.TJ;
                    }

                    originQd = QyQd.Des.FirstOrDefault(x => x.BH == qd.BH);
                    if (originQd.IsNotNullOrEmpty())
                    {
                        originQd.SlExp = qd.SlExp;
                        originQd.TJ = qd.TJ;
                    }
                });
            }
            else
            {
                // A null or empty list instead zeroes Sl on all rows of the three entries.
                RyQd.Des.IfNotListNullDo(des =>
                {
                    des.IfNotListNullDo(de => de.ClearSl());
                });

                CyQd.Des.IfNotListNullDo(des =>
                {
                    des.IfNotListNullDo(de => de.ClearSl());
                });

                QyQd.Des.IfNotListNullDo(des =>
                {
                    des.IfNotListNullDo(de => de.ClearSl());
                });
            }
        }

        /// <summary>
        /// Zeroes Sl on every de row but leaves each entry's SL, name and unit as they are.
        /// </summary>
        public void ClearSl()
        {
            RyQd.Des.IfNotListNullDo(des =>
            {
                des.IfNotListNullDo(de => de.ClearSl());
            });

            CyQd.Des.IfNotListNullDo(des =>
            {
                des.IfNotListNullDo(de => de.ClearSl());
            });

            QyQd.Des.IfNotListNullDo(des =>
            {
                des.IfNotListNullDo(de => de.ClearSl());
            });
        }

        public ZcYsQd RyQd { get; set; }
        public ZcYsQd QyQd { get; set; }
        public ZcYsQd CyQd { get; set; }
    }

    [Serializable]
    public class ZcYsQd
    {
        /// <summary>
        /// Starts with an empty Des list, so callers can add to it without a null check.
        /// </summary>
        public ZcYsQd()
        {
            Des = new List<ZcYsDe>();
        }

        public ZcYsQd(XElement element)
        {
            Des = new List<ZcYsDe>();
            BH = element.Attribute("bh").Value;
            // double.Parse uses the current culture and throws on text that is not a number.
            SL = double.Parse(element.Attribute("sl").Value);
            // Creating a WPF Grid requires the calling thread to be STA, so this constructor must
            // run on such a thread.
            var expParent = new System.Windows.Controls.Grid();
            MC = element.Attribute("name").Value.ToUnitCodeEx(expParent, false).ToString().GetSingleStr();
            DW = element.Attribute("dw").Value;
            element.Elements("de").IfNotListNullDo(de =>
            {
                de.ForEach(x=>
                {
                    Des.Add(new ZcYsDe(x));
                });
            });
        }

        public string BH { get; set; }
        public double SL { get; set; }
        public string MC { get; set; }
        public string DW { get; set; }
        public List<ZcYsDe> Des { get; set; }

        /// <summary>
        /// Unlike ZcYsItem.ClearSl, this zeroes the entry's own SL as well as every row's Sl.
        /// </summary>
        public void ClearSl()
        {
            Des.IfNotListNullDo(de =>
            {
                de.ClearSl();
            });

            SL = 0;
        }

        /// <summary>
        /// Copies Sl, SlExp and TJ from the row with the same BH; own rows without a match keep
        /// their values, and rows in des without a counterpart are ignored.
        /// </summary>
        public void MergeZcYsDe(List<ZcYsDe> des)
        {
            Des.ForEach(de =>
            {
                var newde = des.FirstOrDefault(x=>x.BH == de.BH);
                if (newde.IsNotNullOrEmpty())
                {
                    de.Sl = newde.Sl;
                    de.SlExp = newde.SlExp;
                    de.TJ = newde.TJ;
                }
            });
        }

        /// <summary>
        /// Reading this property can clear the object: if every row has a condition, BH, MC, DW and
        /// Des are nulled and SL zeroed. It returns true when any row with a condition has Sl below
        /// 1. Example: one row with TJ "L&gt;=5" and Sl 0 sets the flag and, lacking an
        /// unconditional row, wipes the entry.
        /// </summary>
        public bool IsCanAdd
        {
            get
            {
                var flag = false;
                Des.IfNotListNullDo(de =>
                {
                    var canAdd = false;
                    de.IfNotListNullDo(x =>
                    {
                        if (x.TJ.IsNotNullOrEmptyPlus())
                        {
                            if (x.Sl < 1)
                            {
                                flag = true;
                                // This return only ends the lambda call for the current row; the
                                // remaining rows are still checked.
                                return;
                            }
                        }
                        else
                        {
                            canAdd = true;
                            return;
                        }
                    });

                    if (!canAdd)
                    {
                        BH = null;
                        MC = null;
                        DW = null;
                        SL = 0;

                        Des = null;
                    }
                });
                return flag;
            }
        }
    }

    [Serializable]
    public class ZcYsDe
    {
        public ZcYsDe()
        {

        }

        public ZcYsDe(XElement element)
        {
            BH = element.Attribute("bh").Value;
            SlExp = element.Attribute("exp").Value;
            TJ = element.Attribute("tj").Value;
        }

        public string BH { get; set; }
        public string SlExp { get; set; }
        public string TJ { get; set; }
        public double Sl { get; set; }

        /// <summary>
        /// Splits a condition into field, operator and value using the first operator found, in
        /// array order. Example: "L &gt;= 5" gives "L", "&gt;=" and "5"; text with none of the
        /// operators gives "=" and two empty strings.
        /// </summary>
        public void AnalysisExp(string tj, out string fieldName, out string compare, out string value)
        {
            // Order matters: "*=", "*<" and "*>" are tested before the bare "*" they contain, so
            // "a*<b" yields "*<".
            string[] xzfhArr = new string[] { "*=", ">=", "<=", "!=", "*<", "*>", "*" };
            var fh = "=";
            fieldName = string.Empty;
            value = string.Empty;

            foreach (var xzfh in xzfhArr)
            {
                if (tj.Contains(xzfh))
                {
                    fieldName = tj.Split(new[] { xzfh }, StringSplitOptions.None)[0].Replace(" ", "");
                    // Only the text between the first and second occurrence of the operator
                    // becomes the value, with spaces removed.
                    value = tj.Split(new[] { xzfh }, StringSplitOptions.None)[1].Replace(" ", "");
                    fh = xzfh;
                    break;
                }
            }

            compare = fh;
        }

        public void ClearSl()
        {
            Sl = 0;
        }

        public bool IsCanAdd { get; set; }
    }
}
