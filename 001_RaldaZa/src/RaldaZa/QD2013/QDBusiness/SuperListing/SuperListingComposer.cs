/*
 * Fills a project list's items from a set of composed components. Compose treats the target as an
 * XmList and runs ApplicationUtils.GroupComputeSl on it. For each component it then takes the
 * first item whose DetailQdbh equals the component's Qdbh. If that item has QdbhIsIntegral set, it
 * clears the item's ration and Slmx lists and rebuilds them from the component's entries. R
 * entries add rations, R_C entries attach content lines to the ration with the same XSource, and S
 * entries copy Spec fields onto the item. ApplicationUtils.TryAppendSlList runs once after every
 * component.
 */
namespace RaldaZa.QD2013.QDBusiness.SuperListing
{
    using RaldaZa.QD2013.Model;
    using RaldaZa.QdParametric;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 清单组价器
    /// </summary>
    public partial class SuperListingComposer : SuperListingBase, IQdComposer
    {
        public void Compose(object target, IEnumerable<QdComponent> components)
        {
            var xmlist = target as XmList;
            ApplicationUtils.GroupComputeSl(xmlist);

            // 把组价数据项赋到清单项上
            foreach (var component in components)
            {
                // Only the first item with a matching DetailQdbh is filled. Components with no
                // match, or whose item lacks QdbhIsIntegral, are skipped.
                var cxmItem = xmlist.XmItems.FirstOrDefault(p => p.DetailQdbh == component.Qdbh);
                if (cxmItem == null || !cxmItem.QdbhIsIntegral)
                {
                    continue;
                }

                // Clearing first makes each compose replace the item's rations and Slmx rows
                // instead of adding to them.
                cxmItem.RationItemList.Clear();
                cxmItem.SlmxItemList.Clear();

                foreach (var item in component.Items)
                {
                    switch (item.Type)
                    {
                        case QDXM_TYPE.R:
                            {
                                // The row is refreshed before the code, name and unit are read
                                // from it; the specialty comes from the ration object.
                                var record = GetRationData(item.RecordId);
                                var ration = record.Ration;
                                var zy = ration.Specialty;
                                record.RefreshRow();
                                var row = record.Row;
                                var ratItem = new RationItem()
                                {
                                    RationInfo = new RationInfo()
                                    {
                                        RationCode = row["debh"].ToString(),
                                        RationName = row["zymc"].ToString(),
                                        Unit = row["DanWei"].ToString(),
                                        Specialty = zy
                                    },
                                    LyFactor = item.LyFactor,
                                    XSource = (int)item.XSource,

                                    LyFactorZgf = item.LyFactorZgf
                                };

                                cxmItem.RationItemList.Add(ratItem);
                            }
                            break;
                        case QDXM_TYPE.R_C:
                            {
                                // Content lines attach to the ration whose XSource matches. If
                                // there is none, a new ration with LyFactor -1 is made and is
                                // added to the list only once, below.
                                var ratItem = cxmItem.RationItemList.FirstOrDefault(x => x.XSource == (int)item.XSource);
                                if (ratItem == null)
                                {
                                    ratItem = new RationItem()
                                    {
                                        LyFactor = -1
                                    };
                                }


                                // Content records are keyed as RecordId$RecordChildId, for example
                                // "12$3".
                                var record = GetRationData(item.RecordId + "$" + item.RecordChildId);
                                var rationContent = record.RationContent;
                                record.RefreshRow();
                                var cpRow = record.Row;
                                var jiSuanDdSl = cpRow["JiSuanDdSl"];
                                // A JiSuanDdSl of "-1" switches the item to a computed quantity.
                                // Any other value, while the item still uses its default quantity,
                                // clears both flags and sets CalculateQty to 0.
                                if (jiSuanDdSl.ToString() == "-1")
                                {
                                    cxmItem.IsCalculateQty = true;
                                }
                                else if (cxmItem.UseDefaultQty)
                                {
                                    cxmItem.IsCalculateQty = false;
                                    cxmItem.UseDefaultQty = false;
                                    cxmItem.CalculateQty = 0;
                                }

                                var qmx = new QDMXInfo
                                {
                                    CoContent = rationContent.Content,
                                    CoKind = cpRow["dingemingchen"]?.ToString(),
                                    CoQty = Utils.PreciseCalculate(cpRow["rcmlsYsl"]),
                                    CoUnit = cpRow["rcmlsDw"].ToString(),
                                    LyFactor = item.LyFactor,

                                    XSource = (int)item.XSource,
                                    LyFactorZgf = item.LyFactorZgf,

                                    CoPrice = cpRow["co_price"].ToDoubleSafe(),
                                    Clfxz = cpRow["clfxz"].ToString(),
                                };
                                // qmx.Initializing runs with the item before the line is added to
                                // the ration.
                                qmx.Initializing(cxmItem);
                                ratItem.ChildList.Add(qmx);
                                if (!cxmItem.RationItemList.Contains(ratItem))
                                {
                                    cxmItem.RationItemList.Add(ratItem);
                                }

                                // UpdateDeMc computes the line's quantity with rcmlsBfb as the
                                // user value and, since qmx is a QDXMInfo, adds it to the item's
                                // Slmx rows.
                                UpdateDeMc(cpRow["jzf"].ToDouble(), cxmItem, qmx, qmx, cpRow["rcmlsBfb"].ToDouble());
                            }
                            break;
                        case QDXM_TYPE.S:
                            {
                                var zsRecord = GetZsData(item.RecordId);
                                var zsInfo = zsRecord.ZsInfo;
                                var zyid = zsInfo.ZyCode;
                                // Without a ZyCode, this break leaves the switch for this entry
                                // only, and the item's Spec fields stay unchanged.
                                if (string.IsNullOrEmpty(zyid))
                                {
                                    break;
                                }
                                // SlRatio goes through Utils.PreciseCalculate before it is stored
                                // as OutSourceQty.
                                cxmItem.OutSourceQty = Utils.PreciseCalculate(item.SlRatio);
                                var zsRow = zsRecord.Row;
                                var zyruleRecord = GetZsRuleData(item.RecordId, item.RecordChildId);
                                var zyRow = zyruleRecord.Row;
                                var cidan = zyruleRecord.ZsCfqdInfo;

                                // The Spec code, name, note text and price come from the rule
                                // record's ZsCfqdInfo, and the factors and XSource from the
                                // component entry. A later S entry in the same component
                                // overwrites them.
                                cxmItem.SpecQdbh = cidan.ZyCode;
                                cxmItem.SpecQdmc = cidan.ZyName;
                                cxmItem.SpecQdtzsm = cidan.Unit;
                                cxmItem.SpecQddj = cidan.Dj;
                                cxmItem.LyFactor = item.LyFactor;
                                cxmItem.XSource = (int)item.XSource;
                                cxmItem.LyFactorZgf = item.LyFactorZgf;

                                break;
                            }
                        // S_C entries are ignored.
                        case QDXM_TYPE.S_C:
                            {
                                break;
                            }
                        default:
                            break;
                    }
                }
            }

            ApplicationUtils.TryAppendSlList(xmlist);
        }
    }
}
