/*
 * Evaluates the auto conditions on DataProvider.TonHsTzItem's items against the element's unit.
 * Condition values come from the Filter and FilterField tables, loaded once into _sqlConditions
 * and served to SqlConditionInterpreter through GetConditionValueByKey. Each tj(...)==true
 * condition is resolved to 1 or 0 and written into the item's text. For auto items, the first
 * condition also queries ELE_GCLSBZ with a WHERE tail from GetCondition and adds, subtracts or
 * sets amounts for each returned row. Items whose Content matched then run Do, and the item set is
 * written back to DataProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model.材料;
using System.Data;

namespace RaldaZa.QD2013.QdViewShare
{
    public class TonAutoHsRepair : BaseAutoHsRepair
    {
        public string FilterPath;

        /// <summary>
        /// Supplies TonHsTzItem, TjItems, Sqls and DwZyClSbItems, and must be set before DoHsRepair
        /// runs.
        /// </summary>
        public IDataProvider DataProvider { get; set; }

        /// <summary>
        /// Maps tag name to a dictionary of field name to condition text, filled by
        /// LoadSqlConditions.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _sqlConditions = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// The distinct TagNmae values of the loaded rows.
        /// </summary>
        private List<string> _keyNames;

        /// <summary>
        /// Set only when the query returns a data set, so a null result makes each later call query
        /// again.
        /// </summary>
        private bool _load;

        private static readonly List<String> _specialTjMcList = new List<string> { "HNSSBTL", "HNSSBWBTL" };

        /// <summary>
        /// Looks up key, a field name, in the first tag that has it, loading the conditions on
        /// first use, and returns a SQL comparison. Text already starting with "=", "like", "!=" or
        /// "&lt;&gt;", or with "in " after trimming, is returned as is. Anything else is quoted as
        /// an equality, so "abc" gives " = 'abc'". Only the "in " test ignores leading spaces. A
        /// key that no tag has makes First throw InvalidOperationException.
        /// </summary>
        public String GetConditionValueByKey(string key)
        {
            if (!_load)
            {
                LoadSqlConditions();
            }

            string orvalue = _sqlConditions.Where(x => x.Value.ContainsKey(key)).Select(x => x.Value[key]).First();

            if(orvalue.Trim().StartsWith("in "))
            {
                return orvalue;
            }

            if (orvalue.StartsWith("=") ||
            orvalue.StartsWith("like") ||
            orvalue.StartsWith("!=") ||
            orvalue.StartsWith("<>"))
            {
                return orvalue;
            }

            return " = " + "'" + orvalue + "'";
        }

        private void LoadSqlConditions()
        {
            // Each row pairs a filter tag with one of its fields, and only filters whose Type
            // contains "auto" are read.
            string sql = "SELECT * FROM Filter F INNER JOIN FilterField FFD ON F.TagNmae = FFD.FilterTagName WHERE F.Type LIKE '%auto%' ORDER BY F.TagNmae";
            DataSet dsdata = PluginDbSvc.DbHelper.ExecuteDataset(sql);

            if (dsdata != null && dsdata.Tables[0] != null)
            {
                _keyNames = dsdata.Tables[0].AsEnumerable().Select
                (
                    row => row.Field<string>("TagNmae")
                )
                .Distinct().ToList();

                foreach (string key in _keyNames)
                {
                    Dictionary< string,string> itemCondition = new Dictionary<string,string>();
                    _sqlConditions[key] = itemCondition;

                    // Quotes in the tag are doubled so the DataTable.Select filter expression
                    // stays valid.
                    DataRow[] rows = dsdata.Tables[0].Select("TagNmae = '" + key.Replace("'", "''") + "'");
                    foreach (DataRow row in rows)
                    {
                        string condition = row.Field<string>("Condition");

                        // Blank conditions are left out, so GetConditionValueByKey cannot find
                        // such a field. A later row for the same field overwrites an earlier one.
                        if (condition == null || string.IsNullOrWhiteSpace(condition))
                        {
                            continue;
                        }

                        string fieldname = row.Field<string>("FieldName");

                        itemCondition[fieldname] = condition;
                    }
                }

                _load = true;
            }

        }

        /// <summary>
        /// The result is true whenever the method completes, and AutoHsInspect.ExecuteInspect
        /// records a problem only when a repair returns false.
        /// </summary>
        public override bool DoHsRepair(AutoHsElement element)
        {
            bool isDo = true;
            if (!_load)
            {
                LoadSqlConditions();
            }
            
            var dwZyClSbItems = GetDwZyClSbItems(element.ElementDwgcItem);

            TonHsTzItem hstzitem = this.DataProvider.TonHsTzItem;
          
            // Matches "tj(<digits>,...)==true", optionally preceded by "%if%". The lazy .*? stops
            // at the first ")==true", so "%if%tj(3,x)==true" is one match with iffirstpart "%if%".
            Regex tjRegex = new Regex(@"(?<iffirstpart>\%if\%)?(?<condition>tj\(\d+,.*?\)\=\=true)");

            foreach (var item in hstzitem.Items)
            {
                bool bMatch = false;
                // Auto items take their conditions from the Remark3 of an XMEndItem rather than
                // from Content.
                if (item.Value.Contains(AutoHelper.AutoKey))
                {
                    XMEndItem midItem = item.Value as XMEndItem;
                    MatchCollection midMatch = tjRegex.Matches(midItem.Remark3);
                    int cout = 0;
                    string cntValue = "1";
                    foreach (Match tmatch in midMatch)
                    {
                        // Only the first condition is evaluated and drives the amount update; each
                        // later one is replaced by "1".
                        if (cout == 0)
                        {
                            string condtion = tmatch.Value;
                            //通过解释器  
                            condtion = condtion.Replace("filednamepattern=\"V_XMYSF\"","");
                            // SqlConditionInterpreter asks GetConditionValueByKey for each field
                            // it needs, and the result becomes "1" or "0".
                            bool isMatch = SqlConditionInterpreter.ResolveConditions(condtion, this.GetConditionValueByKey);
                            
                            cntValue = (isMatch ? 1 : 0).ToString();
                            
                            string sWhereCondition = "";
                            GetCondition(condtion,ref sWhereCondition);

                            // sWhereCondition is appended directly after the LIKE clause, so each
                            // part carries its own separator from GetCondition.
                            string strSql = "SELECT 项目特性值,工料机类型 FROM ELE_GCLSBZ WHERE 单位工程IDAndGcIDs like 'sys.Dwgc'   " + sWhereCondition;
                            var datatable = PluginDbSvc.DbHelper.ExecuteDataset(strSql).Tables[0];
                            string andvalue = "";
                            // Item lookups are limited to this unit's ValueIDs.
                            List<string> dwids = new List<string> { element.ElementDwgcItem.XmGcDwpItem.ValueIDs };
                            // Finds an operator (-, + or *) followed by "~range~" in the
                            // condition. For example, "-~A1~" gives time "-" and range "A1".
                            Regex timeRegex = new Regex(@"(?<time>[\-\+\*])~(?<range>[^~]+)~");
                            foreach (DataRow dr in datatable.Rows)
                            {
                                // The first selected column of each row; a DBNull becomes ""
                                // through the string concatenation.
                                andvalue = dr[0] + "";
                                Match matchandvalue = timeRegex.Match(condtion);
                                if (matchandvalue.Success)
                                {
                                    // A "-" subtracts the row's value from the items in range,
                                    // while "+" and "*" both add it.
                                    if (matchandvalue.Groups["time"].Value == "-")
                                    {
                                        CxHsHelper.Sub(TongHsMaterial.GetHsItem(matchandvalue.Groups["range"].Value, dwids), andvalue + "", 4);
                                    }
                                    else
                                    {
                                        CxHsHelper.Add(TongHsMaterial.GetHsItem(matchandvalue.Groups["range"].Value, dwids), andvalue + "", 4);
                                    }
                                }
                                else
                                {
                                    // With no operator form, the whole condition selects the
                                    // items, and the row's value is set on them.
                                    XmUtil.SetXYSFMatch(TongHsMaterial.GetHsItem(condtion, dwids), andvalue + "", 4);
                                }
                            }
                        }
                        // The substitution happens for every match, whether it was evaluated or
                        // not.
                        item.Value.RepSub(tmatch.Value, cout == 0 ? cntValue : "1");
                        cout++;
                    }
                    // An auto item with any Remark3 condition skips the Content pass below and so
                    // never runs Do.
                    if (midMatch.Count > 0)
                    {
                        continue;
                    }
                }
                foreach (Match match in item.Value.regexFilter.Matches(item.Value.Content))
                {
                    // Besides the 1 or 0, this also fills the unit's RowId into "%sys.Dwgc.RowId%"
                    // placeholders.
                    if (match.Value.Contains("tj("))
                    {
                        string condtion = match.Value;
                        //通过解释器
                        bool isMatch =  SqlConditionInterpreter.ResolveConditions(condtion, this.GetConditionValueByKey);
                        item.Value.RepSub(match.Value, (isMatch ? 1 : 0).ToString());
                        item.Value.RepSub("%sys.Dwgc.RowId%", element.ElementDwgcItem.RowId);
                        bMatch = true;
                    }
                    else if (match.Value.Contains("sys.Dwgc.RowId") || match.Value.Contains("sys.GclItem.BLDMID"))
                    {
                        Func<string, bool> rultItemFn = x => x.Contains("sys.Dwgc.RowId") || x.Contains("sys.GclItem.BLDMID");
                        if (item.ConditionDictionary != null && item.ConditionDictionary.Count > 0)
                        {
                            // Picks the first condition entry whose key contains "Rule" and whose
                            // value refers to the unit row or the BLDMID. A default pair has a
                            // null Value, which skips the block.
                            KeyValuePair<string, string> keyvalue = item.ConditionDictionary.FirstOrDefault(p => p.Key.Contains("Rule") && rultItemFn(p.Value));
                            if (keyvalue.Value != null)
                            {
                                //先将原有项置为空
                                item.ConditionDictionary[keyvalue.Key] = "";
                                // With no bdmid TjItem or no "sbjz" query, the entry stays empty.
                                if (match.Value.Contains("sys.Dwgc.RowId"))
                                {
                                    TjItem tjitem = this.DataProvider.TjItems.FirstOrDefault(p => p.Key.Contains("Rule") && p.Value.PropName == "bdmid");
                                    if (tjitem != null && this.DataProvider.Sqls.ContainsKey("sbjz"))
                                    {
                                        // Quotes are stripped from the query result before it is
                                        // stored.
                                        string bdmids = this.DataProvider.Sqls["sbjz"].SetParersAndExecute(tjitem.Value.SqlCondition,element.ElementDwgcItem.GuId).Replace("'","");
                                        item.ConditionDictionary[keyvalue.Key] = bdmids;
                                    }
                                }
                                else if (match.Value.Contains("sys.GclItem.BLDMID"))
                                {
                                    item.ConditionDictionary[keyvalue.Key] = @"%StructMemID%,%RightStructMemID%";
                                }
                                // bMatch is set only when RuleRegex still matches Content after
                                // the entry has changed.
                                if (item.Value.RuleRegex.IsMatch(item.Value.Content))
                                {
                                    item.Value.RuleCondition(this.DataProvider.Sqls, item.Value.Content, item.Value.BasedicID);
                                    item.Value.ServerCell = item.Value.Content;
                                    bMatch = true;
                                }
                            }
                        }
                     }
                }
                // Do runs at most once per item, after all of its matches have been handled.
                if (bMatch == true)
                {
                    item.Do();
                }

            }
            
            this.DataProvider.TonHsTzItem = hstzitem;
            
            return isDo;
        }

        /// <summary>
        /// 获取项目工料机列表 HS值
        /// </summary>
        /// <param name="dwgc"></param>
        /// <returns></returns>
        private List<RaldaZa.QD2013.Model.材料.DwZyClSbItem> GetDwZyClSbItems(Dwgc dwgc)
        {
            // Returns DataProvider.DwZyClSbItems as a list when it is set. Otherwise it merges the
            // items of every unit in the work package by Gclbm, ignoring case, into a dictionary
            // local to this call.
            Dictionary<string, RaldaZa.QD2013.Model.材料.DwZyClSbItem> dict = this.DataProvider.DwZyClSbItems;
           
            if (dict == null)
            {
                dict = new Dictionary<string, RaldaZa.QD2013.Model.材料.DwZyClSbItem>(StringComparer.OrdinalIgnoreCase);

                List<Dwgc> dwgcItems = InternalDataSvc.Instance.WorkPackage.Dwgcs;

                dwgcItems.ForEach(dw =>
                    {
                        Dwgc xmitem = dw;

                        xmitem.DwZyClSbItems.ForEach(it1 =>
                            {
                                // A repeated code adds absolute values, so an entry of -3 merged
                                // with 2 becomes "5".
                                if (dict.ContainsKey(it1.Gclbm))
                                {
                                    RaldaZa.QD2013.Model.材料.DwZyClSbItem dwZyClSbItem = dict[it1.Gclbm];
                                    double value = 0;
                                    try
                                    {
                                        // A value that does not parse is caught and left at 0, and
                                        // zero values change nothing.
                                        value = Convert.ToDouble(it1.XmTz);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    if (value == 0) return;

                                    dwZyClSbItem.XmTz = (Math.Abs(value) + Math.Abs(Convert.ToDouble(dwZyClSbItem.XmTz))) + "";
                                }
                                else
                                {
                                    double xmTzValue;
                                    // The first entry of a code is copied only when its XmTz
                                    // parses to a non-zero number. Otherwise a later entry of the
                                    // same code can start it.
                                    if (!double.TryParse(it1.XmTz, out xmTzValue) || xmTzValue == 0)
                                    { return; }
                                    RaldaZa.QD2013.Model.材料.DwZyClSbItem dwZyClSbItem2 = new RaldaZa.QD2013.Model.材料.DwZyClSbItem();
                                    dwZyClSbItem2.GuId = it1.GuId;
                                    dwZyClSbItem2.Gclbm = it1.Gclbm;
                                    dwZyClSbItem2.Gclmc = it1.Gclmc;
                                    dwZyClSbItem2.Gclsl = it1.Gclsl;
                                    dwZyClSbItem2.Gclgg = it1.Gclgg;
                                    dwZyClSbItem2.Gcldw = it1.Gcldw;
                                    dwZyClSbItem2.Gclzgj = it1.Gclzgj;
                                    dwZyClSbItem2.Gcljsj = it1.Gcljsj;
                                    dwZyClSbItem2.Gclzdj = it1.Gclzdj;
                                    dwZyClSbItem2.Gclshf = it1.Gclshf;
                                    dwZyClSbItem2.Gcljxf = it1.Gcljxf;
                                    dwZyClSbItem2.Gclglf = it1.Gclglf;
                                    dwZyClSbItem2.Gclfhj = it1.Gclfhj;
                                    dwZyClSbItem2.Gclbj = it1.Gclbj;
                                    dwZyClSbItem2.Gclzce = it1.Gclzce;
                                    dwZyClSbItem2.Gclsfje = it1.Gclsfje;
                                    dwZyClSbItem2.Gclsbjg = it1.Gclsbjg;
                                    dwZyClSbItem2.Gclbz = it1.Gclbz;
                                    dwZyClSbItem2.Gclzjghbz = it1.Gclzjghbz;
                                    dwZyClSbItem2.Jxxm = it1.Jxxm;
                                    dwZyClSbItem2.Jgzc = it1.Jgzc;
                                    dwZyClSbItem2.Sbqdj = it1.Sbqdj;
                                    dwZyClSbItem2.Sbmgjz = it1.Sbmgjz;
                                    dwZyClSbItem2.Sbgz = it1.Sbgz;
                                    dwZyClSbItem2.Sbfdj = it1.Sbfdj;
                                    dwZyClSbItem2.Jjcgj = it1.Jjcgj;
                                    dwZyClSbItem2.Zdsbsl = it1.Zdsbsl;
                                    dwZyClSbItem2.Qzkh = it1.Qzkh;
                                    dwZyClSbItem2.Qzjg = it1.Qzjg;
                                    dwZyClSbItem2.Qt = it1.Qt;
                                    dwZyClSbItem2.Jgfs = it1.Jgfs;
                                    dwZyClSbItem2.Jjmbz = it1.Jjmbz;
                                    dwZyClSbItem2.Sfms = it1.Sfms;
                                    dwZyClSbItem2.Ljfs = it1.Ljfs;
                                    dwZyClSbItem2.Sfxhq = it1.Sfxhq;
                                    dwZyClSbItem2.Sfhb = it1.Sfhb;
                                    dwZyClSbItem2.RowNumber = it1.RowNumber;
                                    dwZyClSbItem2.Begmemid = it1.Begmemid;
                                    dwZyClSbItem2.Endmemid = it1.Endmemid;
                                    dwZyClSbItem2.ID = it1.ID;
                                    dwZyClSbItem2.YsfAutoGclsl = it1.YsfAutoGclsl;
                                    dwZyClSbItem2.YsfRemark = it1.YsfRemark;
                                    dwZyClSbItem2.XmTz = it1.XmTz;
                                    dwZyClSbItem2.SortIndex = it1.SortIndex;

                                    dict[it1.Gclbm] = dwZyClSbItem2;
                                }

                            });
                    }
                );
                
               
            }
            return dict.Values.ToList();
        }

        /// <summary>
        /// Runs only when some DwSelItems entry has a DwTjFlt. It appends the Condition children of
        /// the Sql node of the first filter that contains tj. With no such filter, sWhereCondition
        /// is left as it was.
        /// </summary>
        private void GetCondition(string tj, ref string sWhereCondition)
        {
            var dwSelItems = InternalDataSvc.Instance.WorkPackage.DwSelItems;
            if (dwSelItems.Count(x=>x.DwTjFlt != null) > 0)
            {
                TjItem item = dwSelItems.Where(x => x.DwTjFlt != null && x.DwTjFlt.Contains(tj)).Select(x => x.DwTjFlt).FirstOrDefault();

                if (item == null)
                {
                    return;
                }

                IMemento content = item.SqlCondition.FirstChild;

                IMemento offtag = content.GetChild("Sql");

                if (offtag != null)
                {
                    // Only children of type "Condition" contribute, in their stored order.
                    IEnumerable<IMemento> children = offtag.Where(i => i.Type == "Condition");

                    foreach (IMemento child in children)
                    {
                        string fieldName = child.GetString("FieldName");
                        string equalOpt = child.GetString("EqualOpt");
                        string sentence = child.GetString("Sentence");

                        // " and " is prepended unless IsNeedLed equals "false" in any case.
                        // "false" appends with no separator, and A, =, '1' with IsNeedLed
                        // true gives " and A='1'".
                        sWhereCondition += (child.GetString("IsNeedLed").Equals("false", StringComparison.OrdinalIgnoreCase) == false ? " and " : "" ) + fieldName +
                                            equalOpt + sentence;
                    }
                }
                
            }
        } 
    }
}
