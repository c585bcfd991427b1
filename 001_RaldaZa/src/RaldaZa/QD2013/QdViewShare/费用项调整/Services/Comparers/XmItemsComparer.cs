/*
 * Compares XmItem records and produces ObjectsComparer Difference entries, one pair at a time in
 * XmItemComparer and as whole lists in XmItemsComparer. XmItemComparer checks quantity, unit
 * price, control-price unit price, code, name, unit, normalized quantity expression, list type and
 * CFZY_NAME in that order. It yields a warning for each mismatch and records each outcome in a
 * flag that AreSame combines. XmItemsComparer takes the changed items from GetChangedItems and
 * compares each against all of them with one shared XmItemComparer. It then groups the results by
 * WBSCode length, chooses a depth limit starting from 7, and returns a summary error followed by
 * the differences at or under that limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Services;
using ObjectsComparer;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Services.Comparers
{
    public class XmItemComparer : FX.Comparer.AbstractComparer<XmItem>
    {
        /// <summary>
        /// Each _isXXEqual flag is written only while CalculateDifferences is being enumerated,
        /// when it reaches the matching check. A null item, or an enumeration stopped early
        /// (Compare with out differences calls Any(), which stops at the first difference), leaves
        /// later flags false or holding values from an earlier pair.
        /// </summary>
        private bool _isSLEqual;
        public bool IsSLEqual
        {
            get { return _isSLEqual; }
        }
        private bool _isDJEqual;
        public bool IsDJEqual
        {
            get { return _isDJEqual; }
        }
        public bool IsKZJDJEqual
        {
            get { return _isKZJDJEqual; }
        }
        private bool _isKZJDJEqual;
        private bool _isBHEqual;

        public bool IsBHEqual
        {
            get { return _isBHEqual; }
        }
        private bool _isMCEqual;

        public bool IsMCEqual
        {
            get { return _isMCEqual; }
        }
        private bool _isDWEqual;

        public bool IsDWEqual
        {
            get { return _isDWEqual; }
        }
        private bool _isXMTZEqual;
        public bool IsXMTZEqual
        {
            get { return _isXMTZEqual; }
        }
        private bool _isBmCodeEqual;
        public bool IsBmCodeEqual
        {
            get { return _isBmCodeEqual; }
        }
        private bool _isListTypeEqual;
        public bool IsListTypeEqual
        {
            get { return _isListTypeEqual; }
        }
        
        /// <summary>
        /// True only if all nine flags are true, so it describes a pair only after that pair's
        /// difference sequence has been enumerated to its end.
        /// </summary>
        public bool AreSame
        {
            get
            {
                return _isKZJDJEqual && _isDJEqual && _isSLEqual &&
                       _isDWEqual && _isMCEqual && _isBHEqual && _isXMTZEqual && _isBmCodeEqual && _isListTypeEqual;
            }
        }
        public override IEnumerable<Difference> CalculateDifferences(XmItem obj1, XmItem obj2)
        {
            // Type label passed to every CreateDifference call here; XmItemsComparer holds the
            // same text in childType2.
            var childType = "XmItem";

            // Two null items yield nothing; exactly one null item yields a single error and ends
            // the sequence before any flag is set.
            if (obj1 == null && obj2 == null)
                yield break;



            if (obj1 == null || obj2 == null)
            {
                yield return CreateDifference(
                    Enums.ValidationType.Error, childType,
                    Properties.Resources.ComparerErrorMessageValidationError2Arg,
                    obj1, obj2);

                yield break;
            }

            #region 工程量
            var sl1 = obj1.工程数量;
            var sl2 = obj2.工程数量;

            // A quantity mismatch yields a warning carrying obj1, the second quantity as SL, and a
            // parameter table with the item code and both values. The two price checks below
            // follow the same pattern.
            if (sl1 != sl2)
            {
                _isSLEqual = false;
                var paramValues = new System.Collections.Hashtable
                {
                    {CompareParameter.XMBH, obj1.项目编号},
                    {CompareParameter.SLName, "工程数量"},
                    {CompareParameter.SL1, sl1},
                    {CompareParameter.SL2, sl2},

                };

                yield return CreateDifference(Enums.ValidationType.Warning, childType,
                        "", obj1, new { SL = sl2 }, paramValues);
            }
            else
            {
                _isSLEqual = true;
            }

            #endregion
            #region 单价

            var dj1 = obj1.单价;
            var dj2 = obj2.单价;

            if (dj1 != dj2)
            {
                _isDJEqual = false;
                var paramValues = new System.Collections.Hashtable
                {
                    {CompareParameter.XMBH, obj1.项目编号},
                    {CompareParameter.DJName, "单价"},
                    {CompareParameter.DJ1, dj1},
                    {CompareParameter.DJ2, dj2},

                };

                // The second unit price is carried under the name RCJ, as is the second control
                // price below.
                yield return CreateDifference(Enums.ValidationType.Warning, childType,
                        "", obj1, new { RCJ = dj2 }, paramValues);
            }
            else
            {
                _isDJEqual = true;
            }

            #endregion
            #region 控制价单价
            var kzj_dj1 = obj1.控制价单价;
            var kzj_dj2 = obj2.控制价单价;

            if (kzj_dj1 != kzj_dj2)
            {
                _isKZJDJEqual = false;
                var paramValues = new System.Collections.Hashtable
                {
                    {CompareParameter.XMBH, obj1.项目编号},
                    {CompareParameter.DJName, "控制价单价"},
                    {CompareParameter.DJ1, kzj_dj1},
                    {CompareParameter.DJ2, kzj_dj2},

                };

                yield return CreateDifference(Enums.ValidationType.Warning, childType,
                        "", obj1, new { RCJ = kzj_dj2 }, paramValues);
            }
            else
            {
                _isKZJDJEqual = true;
            } 
            #endregion
            #region 清单编号
            var bh1 = obj1.项目编号;
            var bh2 = obj2.项目编号;

            if (bh1 != bh2)
            {
                _isBHEqual = false;
                System.Collections.Hashtable paramValues =
                    new System.Collections.Hashtable {
                        {CompareParameter.BH2,bh2 },
                        { CompareParameter.XMBH1,bh1 }
                        };
                // The code and name warnings attach their parameter tables through SetParams on
                // the created difference rather than passing them as an argument.
                yield return CreateDifference(Enums.ValidationType.Warning, childType,
                        "下列文件分部分项费用项编号不同", obj1,
                        new { BH1 = bh2, BH2 = bh1 }).SetParams(paramValues);
            }
            else
                _isBHEqual = true;
            #endregion
            #region 清单名称
            var mc1 = obj1.项目名称;
            var mc2 = obj2.项目名称;

            if (mc1 != mc2)
            {
                _isMCEqual = false;
                System.Collections.Hashtable paramValues =
                    new System.Collections.Hashtable {
                        {CompareParameter.BH2,mc2 },
                        { CompareParameter.XMBH1,mc1 }
                        };
                yield return CreateDifference(Enums.ValidationType.Warning, childType,
                        "下列文件分部分项项目名称不同", obj1,
                        new { MC1 = mc2, MC2 = mc1 }).SetParams(paramValues);
            }
            else
                _isMCEqual = true;
            #endregion
            #region 清单单位

            var dw1 = obj1.单位;
            var dw2 = obj2.单位;

            if (dw1 != dw2)
            {
                _isDWEqual = false;
                yield return CreateDifference(Enums.ValidationType.Warning, childType,
                        Properties.Resources.CompareResultMessageUnit, obj1,
                        new { DW = dw2 });
            }
            else
                _isDWEqual = true;
            #endregion
            #region 工程数量表达式
            var xmtz1 = obj1.工程数量表达式;
            var sl2_bt = obj1.是否可以调整工程数量;
            var xmtz2 = obj2.工程数量表达式;
            // The expressions count as equal only when obj1 allows quantity adjustment and both
            // expressions match after ReplaceA. When obj1 does not allow it, this warning is
            // produced whatever the expressions are. The message shows obj1's row number and both
            // normalized texts, and the difference is attached to obj2.
            if (!(sl2_bt && ReplaceA(xmtz1).Equals(ReplaceA(xmtz2))))
            {
                _isXMTZEqual = false;
                string b = ReplaceA(xmtz1);
                yield return CreateDifference(Enums.ValidationType.Warning, childType,
                        $"第{obj1.分部分项序号}行工程数量表达式不相同甲方【{b}】=>乙方【{ReplaceA(xmtz2)}】", obj2);
            }
            else
            {
                _isXMTZEqual = true;
            }
            #endregion 
            #region 清单类别
            var listType1 = obj1.清单类型;
            var listType2 = obj2.清单类型;
            if (listType1 != listType2)
            {
                _isListTypeEqual = false;
                // The list-type warning is attached to obj2 and carries its list type and
                // ParentID.
                yield return CreateDifference(Enums.ValidationType.Warning, childType,
                       $"', 清单类型：{listType2}', ",
                        obj2, new { ListType = listType2, parentID = obj2.ParentID });

            }
            else
            {
                _isListTypeEqual = true;
            }
            #endregion
            #region 取费专业
            var bmCode1 = obj1.CFZY_NAME;
            var bmCode2 = obj2.CFZY_NAME;
            // This check compares CFZY_NAME values despite the bmCode variable names, and both
            // names appear in the message and the parameter table.
            if (bmCode1 != bmCode2)
            {
                _isBmCodeEqual = false;
                var paramValues = new System.Collections.Hashtable
                {
                    { CompareParameter.BmName,CompareMessageConst.BmCodeName },
                    {CompareParameter.BmCode1,bmCode1},
                    {CompareParameter.BmCode2,bmCode2}
                };
                yield return CreateDifference(Enums.ValidationType.Warning, childType,
                     $"第{obj1.分部分项序号}行取费专业甲方【{obj1.CFZY_NAME}】=>乙方【{obj2.CFZY_NAME}】",
                      obj2, new { }, paramValues);
            }
            else
                _isBmCodeEqual = true;
            #endregion

        }

        /// <summary>
        /// Maps full-width parentheses to ASCII, removes spaces, turns ㎡ into m2 and × into *.
        /// </summary>
        private string RepalceXMTZ(string xmtz)
        {
            xmtz = xmtz.Replace('（', '(').Replace('）', ')')
                .Replace(" ", "")
                .Replace("㎡", "m2")
                .Replace("×", "*").Replace("×", "*")
                ;
            return xmtz;
        }

        /// <summary>
        /// Normalizes a quantity expression before comparison. It uppercases the text, maps
        /// full-width brackets and × to ASCII, and removes spaces, line breaks and middle dots. It
        /// turns 【】 and {} into [], 〈〉 into &lt;&gt; and √ into 根号, narrows full-width characters
        /// with StrConv, then strips factors such as *[1], [1] and (1). A must not be null, since
        /// ToUpper is called on it. Example: "a × 【1】" becomes "A*[1]" and then "A" before the two
        /// Utils calls.
        /// </summary>
        private string ReplaceA(string A)
        {
            string result = Microsoft.VisualBasic.Strings.StrConv(A.ToUpper()
.Replace("（", "(").Replace("）", ")").Replace("×", "*").Replace(" " ,"")
              .Replace("\r", "").Replace("\n", "").Replace("·", "").Replace("【", "[")
              .Replace("】", "]").Replace("〈", "<").Replace("〉", ">").Replace("}", "]")
              .Replace("{", "[").Replace("√", "根号"), Microsoft.VisualBasic.VbStrConv.Narrow, 0).Replace("*[1]", "").Replace("1[*]", "").Replace("[1]", "").Replace("[1]*", "").Replace("(1)", "").Replace("(1)*", "").Replace("*(1]", "")
              .Replace("[(1)]", "");
            // When Utils.ExistsFloat reports true for the result, each remaining "*[" loses its
            // asterisk.
            if (U3D插件项目标互转换.Utils.ExistsFloat(result))
                result = result.Replace("*[", "[");
            result = U3D插件项目标互转换.Utils.ReplacePara(result);
            return result;
        }
    }

    public class XmItemsComparer : FX.Comparer.AbstractComparer<IList<XmItem>>
    {
        private QB.Core.Services.Comparers.CustomSetting _settings;
        /// <summary>
        /// Two null lists yield nothing, and exactly one null list yields a single error. Otherwise
        /// every difference is collected into results first and yielded only at the end, so nothing
        /// comes out before the depth limit is chosen.
        /// </summary>
        public override IEnumerable<Difference> CalculateDifferences(IList<XmItem> obj1,
            IList<XmItem> obj2)
        {
            if ((obj1 == null) && (obj2 == null))
                yield break;

            ParameterOptions options = new ParameterOptions();

            string childType2 = "XmItem";

            // One XmItemComparer serves every pair compared below, so its flags hold whatever the
            // last enumerated comparison left.
            var comparer = new XmItemComparer();


            if (obj1 == null || obj2 == null)
            {
                yield return CreateDifference(Enums.ValidationType.Error,
                        null,
                        Properties.Resources.ComparerErrorMessageValidationError2Arg,
                        obj1, obj2);
                yield break;
            }
            var results = new List<Difference>();

            #region 数据检查

            //左边跟右边都有 但是内容不一致的
            var t2 = GetChangedItems(comparer, obj1, obj2);
            #endregion
            // parentNoDiff holds item IDs whose descendants are skipped; an ID matches when its
            // text appears inside a later item's P5WHeaderIDPath. diffItemsWithDepth maps a
            // WBSCode length to the differences gathered at that length.
            var parentNoDiff = new List<int>();
            var diffItemsWithDepth = new Dictionary<int, Diffs>();

            foreach (var item in t2)
            {
                if (parentNoDiff.Any(x => item.P5WHeaderIDPath.Contains(x.ToString())))
                {
                    continue;
                }
                // options is one shared object that is reset here for each item. The row, path and
                // page entries inside diffenum read it whenever that sequence is enumerated, not
                // when the sequence is built.
                options.XmItemIndex = obj1.GetXmItemIndex(item.ParentID);
                // Keeps differences that have no child, or whose child type name is not the XmItem
                // label.
                var compareParams = new Func<Difference, bool>(d => (d.Child == null || d.Child.TypeName != childType2));
                // For each c in t2 that the item comparer finds without any difference from item,
                // this emits options' row, path and page entries, GetNegative's output for the
                // predicate above, and the side notes of that comparison. Pairs with differences
                // add nothing. The sequence is deferred: Count() below runs it once, and the
                // results loop runs it again.
                IEnumerable<Difference> diffenum = t2.SelectMany(c =>
                    comparer.Compare(c, item, out var differences) ?
                        new[] { options.XmItemIndexRow, options.XmItemPath, options.XmItemPage }.Concat(GetNegative(compareParams).Concat(ToChinese.GetSideNote(differences)))
                        : Enumerable.Empty<Difference>());

                // There is one entry per depth; a later item whose WBSCode has the same length adds
                // its differences to the earlier ones.
                diffItemsWithDepth.TryGetValue(item.WBSCode.CharLength(), out var sameDepth);
                // Example: items whose WBSCode lengths are 3, 3 and 5, with 2, 1 and 4
                // differences, leave the map as {3: 3 differences, 5: 4 differences}.
                diffItemsWithDepth[item.WBSCode.CharLength()] =
                        new Diffs { DiffsCount = (sameDepth?.DiffsCount ?? 0) + diffenum.Count(), DiffsEnum = (sameDepth?.DiffsEnum ?? Enumerable.Empty<Difference>()).Concat(diffenum) };
                if (obj1.Count == 0 && diffItemsWithDepth.Count == 0)
                {
                    parentNoDiff.Add(item.ID);
                }
            }

            // The depth limit starts at 7. The loop stops when the map is empty or some length at
            // or under the limit has differences. Otherwise it raises the limit to the nonzero
            // length closest to 7, which must lie above 7, so the loop runs at most twice.
            // Example: {4: 0, 9: 2, 12: 5} raises the limit to 9 and keeps lengths 4 and 9. With
            // no nonzero length, FirstOrDefault gives key 0 and the limit stays at 7.
            var preferedDepth = 7;
            while (true)
            {
                // if preffered levelDiff count > 0, else find depth closely to preferred and get its Count and corresponding WBSCodes
                if (diffItemsWithDepth.Count == 0 
                    || diffItemsWithDepth.Any(kv => kv.Key <= preferedDepth && kv.Value.DiffsCount > 0))
                    break;

                /// 如果没合适的层级数中存在差异，那么找到离设定层级数最近的非0差异数据
                var min = diffItemsWithDepth.Where(kv => kv.Value.DiffsCount > 0) // 差异数量大于0
                    .OrderBy(kv => Math.Abs(kv.Key - preferedDepth)) // 和预设层级最近的
                    .FirstOrDefault()
                    .Key;
                /// 层级树大于设置的层级
                if (min > preferedDepth)
                {
                    preferedDepth = min;
                    continue;
                }
                break;
            }
            // ChildTotalDepth lists every length key in the map, including those above the limit,
            // and TreeDepth is the final limit; their names match the placeholders in the summary
            // message.
            var paramValues = new
            {
                ChildTotalDepth = diffItemsWithDepth.Select(x => x.Key),
                TreeDepth = preferedDepth
            };
            // The summary error is always added first, even when no item differed, with obj1 as
            // its object.
            results.Add(CreateDifference(Enums.ValidationType.Error,
                    null,
                    "按照从右至左的顺序排列，这是第{ChildTotalDepth}层级中含有差异的目录，我们设定了一个合适的最大层级{TreeDepth}，在此级数及以下差异已解决，如果需要看到更深层级中的差异而不显示浅层级微小差异，需要再次设置一个大于{TreeDepth}的级数，当然，浅层级不显示是因为差异一定被包含在深层级差异中，请根据实际比较情况设置",
                    obj1,
                    paramValues));

            // Differences from lengths above the limit are dropped, and the rest follow in the
            // map's enumeration order.
            foreach (var item in diffItemsWithDepth.Where(x => x.Key <= preferedDepth).SelectMany(x => x.Value.DiffsEnum))
            {
                results.Add(item);
            }

            foreach (Difference d in results)
            {
                yield return d;
            }
        }
    }

    /// <summary>
    /// Per-length bucket: DiffsCount is the sum of the Count() values taken as each part was
    /// appended, and the depth loop reads it instead of enumerating DiffsEnum.
    /// </summary>
    public class Diffs
    {
        public int DiffsCount;
        public IEnumerable<Difference> DiffsEnum;
    }
}
