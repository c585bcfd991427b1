/*
 * Merges per-key fee values from one consumption item into another, and builds a material price
 * summary. haY walks the consumption items under a switch row, keeps those that pass the query
 * condition and every non-null filter, turns each into a ClHzItem, and registers it with dbj. dbj
 * assigns a summary index per HashCode and folds repeat items into the first item of that index.
 * dbm then files the item dbj last registered into its index's list, so dbj must run before dbm.
 * The two dictionaries that map hash codes and indexes to items, _current and _nextIndex are
 * shared by these calls across one helper's lifetime.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 材料计价文件关联维护类
    /// </summary>
    public class CljgHelper : System.IDisposable
    {
        private GcClTable _clTable;
        private Document _document;
        
        /// <summary>
        /// The document argument is not stored, so _document stays null after this constructor. The
        /// GcCatalog constructor chains here.
        /// </summary>
        public CljgHelper(Document document)
        {
        }

        /// <summary>
        /// The helper of the price file of that name in the workbook's project.
        /// </summary>
        public CljgHelper(DevExpress.Spreadsheet.Workbook viewDoc, string fileName)
        {
            // Only the file name is kept; viewDoc is not read, and _document and _clTable stay
            // null.
            FileName = fileName;
        }

        /// <summary>Lets go of the price file and the project.</summary>
        public void Clear()
        {
            // FileName is reset here and nowhere else, so Dispose alone leaves it set.
            FileName = null;
            Dispose();
        }

        /// <summary>The price file the helper was made for.</summary>
        public string FileName { get; private set; }

        /// <summary>
        /// Lets go of the document and its material table.
        /// </summary>
        public void Dispose()
        {
            // Dispose only drops these two references. The summary dictionaries, _current and
            // _nextIndex are kept, so ResultList is still readable after Dispose or Clear.
            this._clTable = null;
            this._document = null;
        }

        #region Refresh
        /// <summary>
        /// 接口方法: 刷新并匹配通用材料表中的 价格组成 和 人材机消耗量 表
        /// </summary>
        public void RefreshJxzxInDefClTable()
        {
        }
        #endregion

        #region         清理估价材料数据项

        /// <summary>
        /// 清理估价材料数据项
        /// </summary>
        public void ClearGcCl()
        {
        }

        #endregion

        #region 数据项 重包装

        /// <summary>
        /// 重包装估价材料数据项
        /// </summary>
        public void PackGcCl()
        {
        }

        #endregion



        public void SetDocument(Document document)
        {
        }

        /// <summary>
        /// 修改材料的价格取用信息
        /// </summary>
        /// <param name="hlItem"></param>
        public void ChangeClinClk(HLItem hlItem)
        {
        }

        #region 文档中 新建 取费信息
        /// <summary>
        /// 新建取费信息对象
        /// </summary>
        /// <param name="dq">地区名称</param>
        /// <param name="xxjMc">信息价名称</param>
        /// <param name="xxjFilename">信息价文件名称，取费文件信息表中的标识</param>
        /// <param name="jxtbMc">市场价名称</param>
        /// <param name="jxtbFilename">市场价文件名，取费文件信息表中的标识</param>
        /// <remarks>做市场价文件关联，该方法对文档执行标记脏标记</remarks>
        public void NewQkxxInDoc(string dq, string xxjMc, string xxjFilename, string jxtbMc, string jxtbFilename)
        {
        }
        #endregion

        /// <summary>
        /// 读文档中默认的信息价名称
        /// </summary>
        public long GetDefaultXxjId
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// 读文档中默认的市场价名称
        /// </summary>
        public long GetDefaultJxtbId
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// 读文档中默认的信息价名称
        /// </summary>
        public string GetDefaultXxjMc
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// 读文档中默认的市场价名称
        /// </summary>
        public string GetDefaultJxtbMc
        {
            get
            {
                return "";
            }
        }



        public XxjFileItem GetDefaultXxj
        {
            get
            {
                return null;
            }
        }

        public JxtbFileItem GetDefaultJxtb
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// 文档中新建 信息价记录
        /// </summary>
        /// <param name="dq"></param>
        /// <param name="xxjMc"></param>
        /// <param name="xxjFilename"></param>
        /// <returns></returns>
        public long NewXxjInDoc(string dq, string xxjMc, string xxjFilename)
        {
            return 0;
        }

        public long NewXxjInDoc(string xxjMc, string xxjFilename)
        {
            return 0;
        }

        /// <summary>
        /// 文档中新建 市场价取费文件
        /// </summary>
        /// <param name="jxtbMc"></param>
        /// <param name="jxtbFilename"></param>
        /// <returns></returns>
        public long NewJxtbInDoc(string jxtbMc, string jxtbFilename)
        {
            return 0;
        }

        public JgFileDb GetJxtbFileHashtable(long jxtbIdent)
        {
            return null;
        }

        public JgFileDb GetXxjFileHashtable(long xxjIdent)
        {
            return null;            
        }

        /// <summary>
        /// 获取信息价取费文件对象
        /// </summary>
        /// <param name="xxjIdent"></param>
        /// <returns></returns>
        public XxjFileItem GetXxjFile(long xxjIdent)
        {
            return null;
        }

        /// <summary>
        /// 获取市场价取费文件对象
        /// </summary>
        /// <param name="jxtbIdent"></param>
        /// <returns></returns>
        public JxtbFileItem GetJxtbFile(long jxtbIdent)
        {
            return null;
        }

        public XxjFileItem GetXxjFileByName(string xxjName)
        {
            return null;
        }

        public JxtbFileItem GetJxtbFileByName(string jxtbName)
        {
            return null;
        }

        private JgFileDb GetXxjFileHashtable(string filename)
        {
            return null;            
        }

        public void UpdateCljgInDwgc(GcCatalog dwgc, long xxjIdent, long jxtbIdent, XxjMatchedAtt matchedAtts, bool keepUserEdit = true, bool IsChangeJsMs = false)
        {
        }

        /// <summary>
        /// 更新措施项目下所有的材料为新选择的预制构件文件匹配信息
        /// </summary>
        /// <param name="dwgc"></param>
        /// <param name="xxjIdent"></param>
        /// <param name="jxtbIdent"></param>
        /// <param name="matchedAtts"></param>
        /// <param name="keepUserEdit"></param>
        /// <param name="IsChangeJsMs"></param>
        /// <remarks>应该把单位厂站下的措施项目排除在更新外。我们就不应用单位工程更新预制构件材料信息。</remarks>
        public void UpdateYzgjCljgInDwgc(GcCatalog dwgc, long xxjIdent, long jxtbIdent, XxjMatchedAtt matchedAtts, bool keepUserEdit = true, bool IsChangeJsMs = false)
        {
        }

        /// <summary>
        /// 更新分项工程下的材料价格信息
        /// </summary>
        /// <param name="fxgc"></param>
        /// <param name="xxjIdent"></param>
        /// <param name="jxtbIdent"></param>
        /// <param name="matchedAtts"></param>
        /// <param name="keepUserEdit"></param>
        /// <param name="keepDj"></param>
        public void UpdateCljgInFxgc(Fxgc fxgc, long xxjIdent, long jxtbIdent, 
            XxjMatchedAtt matchedAtts, bool keepUserEdit = true, bool keepDj = false)
        {
        }

        /// <summary>
        /// 分向更新组成
        /// </summary>
        /// <param name="fxgc"></param>
        /// <param name="arrgs"></param>
        /// <remarks>
        /// 递归当前处理的对象中专用的更新计价信息方式，与更新单位工程中的组成定额，
        /// 等方式存在区别。
        /// </remarks>
        private void UpdateCljgInFxgc(Fxgc fxgc, XxjUpdateArrgs arrgs)
        {
        }

        public void UpdateCljgInXmItem(XmItem xmItem, XxjUpdateArrgs arrgs)
        {
        }

        private string GetCLYBH(string bh)
        {
            return null;
        }

        /// <summary>
        /// 更新人材机单项的计价信息
        /// </summary>
        /// <param name="hlItem"></param>
        /// <param name="arrgs"></param>
        /// <remarks>本函数完成单个统一编号对人材机基价和单价的更新计算</remarks>
        private void DoUpdateCljgInHlItem(HLItem hlItem, XxjUpdateArrgs arrgs)
        {
        }

        /// <summary>
        /// 更新组成定额项主材、设备的基价、单价、市场价
        /// </summary>
        /// <param name="hlItem"></param>
        /// <param name="arrgs"></param>
        /// <remarks>更新组成定额主材设备价格的具体作业函数</remarks>
        private void UpdateCljgInHlItem(HLItem hlItem, XxjUpdateArrgs arrgs)
        {
        }

        /// <param name="dwgcs"></param>
        /// <param name="xxjIdent"></param>
        /// <param name="jxtbIdent"></param>
        /// <param name="matchedAtts"></param>
        /// <param name="keepUserEdit"></param>
        /// <param name="IsChangeJsMs">是否修改局，该参数用于自动切换使用，目前测试用</param>
        public void UpdateCljgInDwgcs(IEnumerable<Dwgc> dwgcs, long xxjIdent, long jxtbIdent, XxjMatchedAtt matchedAtts, bool keepUserEdit = true, bool IsChangeJsMs = false)
        {
        }

        /// <summary>
        /// 更新预制构件中的语种计价信息
        /// </summary>
        /// <param name="dwgcs"></param>
        /// <param name="xxjIdent"></param>
        /// <param name="jxtbIdent"></param>
        /// <param name="matchedAtts"></param>
        /// <param name="keepUserEdit"></param>
        /// <param name="IsChangeJsMs"></param>
        public void UpdateYzgjCljgInDwgcs(IEnumerable<Dwgc> dwgcs, long xxjIdent, long jxtbIdent, XxjMatchedAtt matchedAtts, bool keepUserEdit = true, bool IsChangeJsMs = false)
        {
        }

        private void AfterUpdateCljg()
        {

        }

        /// <summary>
        /// 新建了左边一个文件修改记录记录
        /// </summary>
        /// <param name="cl"></param>
        public void InsertWjTzClItem(ClItem cl)
        {
        }

        /// <summary>
        /// 删除用过的文件修改记录
        /// </summary>
        /// <param name="cl"></param>
        public void DeleteWjTzClItem(ClItem cl)
        {
        }

        /// <summary>
        /// 更新指定记录的材料的基价和单价
        /// </summary>
        /// <param name="cl"></param>
        /// <returns></returns>
        /// <remarks>
        /// 先单基价更新，再按取费文件控制，修改基价和单价。不改变计价标识
        /// 包括人工、机械。
        /// 先检查是否现有一样的数据项，没有则新建，有则使用
        /// </remarks>
        public GcClItem FindAndNewMaterial(ClItem cl, 
            bool isDefault = false,
            bool isBcCl = false, bool isSet = false)
        {
            return null;
        }

        public GcClItem FindMaterial(ClItem cl)
        {
            return null;
        }

        public bool CheckAndNewMaterialBH(ClItem cl, bool isDefault = false)
        {
            return false;
        }

        public string GetNewMaterialYBH(ClItem cl, bool isDefault = false)
        {
            return null;
        }

        public List<GcClItem> FindMaterialByStartsBh(string bh)
        {
            return null;
        }

        public List<GcClItem> FindMaterialByYbh(string ybh)
        {
            return null;
        }

        private void IntalUpdatePrice(ClItem clItem, JgArgs args)
        {
        }

        /// <summary>
        /// 单项更新材料的基价和单价 》》》》 2012年
        /// </summary>
        /// <param name="clItem"></param>
        /// <param name="args"></param>
        /// <remarks>
        /// 先单基价更新，再按取费文件控制，修改基价和单价。不改变计价标识
        /// 包括人工、机械。
        /// </remarks>
        public void UpdatePrice(ClItem clItem, JgArgs args)
        {
        }

        public void UpdatePrice(HLItem hlItem, bool doChild, JgArgs args)
        {
        }

        public void UpdatePrice(IEnumerable<HLItem> hlItems, JgArgs args)
        {
        }

        public void UpdatePrice(IEnumerable<ClItem> clItems, JgArgs args)
        {
        }

        public void ApplyLastestCljg(XmItem xmItem, GcCatalog defCatalog = null,
            bool isBcCl = false, bool isOnlyApplyLastestClxxj = false)
        {
        }

        public void ApplyLastestCljg(HLItem hlItem, GcCatalog defCatalog = null)
        {
        }

        public void ApplyLastestYzgjCljg(XmItem xmItem, GcCatalog catalog = null)
        {
        }

        public ClItem GetClItemByBh(string bh)
        {
            return null;
        }

        /// <summary>
        /// 将文档中的某个组成人材机项材料采用新信息价
        /// </summary>
        /// <param name="hlItem"></param>
        public void UpdateHlItemXxj(HLItem hlItem, GcCatalog catalog = null, bool isZj = false, double zjDj = 0, bool replaceBh = true)
        {
        }

        /// <summary>
        /// 堆文档中的补充材料数据项中的信息价
        /// </summary>
        /// <param name="xxjfile"></param>
        public static void ReloadXxj(XxjFileItem xxjfile)
        {
        }

        public static void ReloadJxtb(JxtbFileItem jxtbfile)
        {
        }

        public void FindAndUpdateMaterial(ClItem oldCl, double newDj)
        {
        }

        public void FindAndUpdateMaterialBH(ClItem oldCl, string newbh)
        {
        }

        /// <summary>
        /// 查找估价材料中的指定项目
        /// </summary>
        /// <param name="clitem"></param>
        /// <returns></returns>
        private bool IsMatchedGcClItem(GcClItem clitem)
        {
            return false;
        }
            /// <summary>
        /// 把含量 hlItem 的各项费用值并入 target（同键相加）；有值可并时为真（hlItem 可删去）
        /// </summary>
        public bool CheckAndCopyValueFromHlItem(HLItem hlItem, HLItem target)
        {
            // With no fee values, target is left unchanged and false is returned. hlItem, target
            // and both WithJshzDataFy collections must be non-null, or a NullReferenceException is
            // thrown.
            if (hlItem.WithJshzDataFy.Count == 0)
            {
                return false;
            }
            foreach (HlScopeValue value in hlItem.WithJshzDataFy)
            {
                // Values are matched by Key, and the first match in target wins. Example: hlItem
                // {A:2, B:3} into target {A:5} gives target {A:7, B:3}.
                HlScopeValue same = target.WithJshzDataFy.Find(v => v.Key == value.Key);
                if (same == null)
                {
                    // A new HlScopeValue is built for the missing key, so target never shares an
                    // entry object with hlItem. Later sums into target leave hlItem's values
                    // untouched.
                    target.WithJshzDataFy.Add(new HlScopeValue { Key = value.Key, Value = value.Value });
                }
                else
                {
                    // If hlItem holds the same key twice, both values add into this one target
                    // entry.
                    same.Value += value.Value;
                }
            }
            return true;
        }

        /// <summary>
        /// 含量未并入时，其原始单价在下次计算时按价格文件重算
        /// </summary>
        public void CalcOriginalDj(HLItem hlItem, HLItem target)
        {
            // Only the Calced flag is cleared. target is not read, and hlItem's value is not
            // changed here.
            hlItem.Calced = false;
        }

        #region 材料价格汇总
        /// <summary>
        /// Summary lists, keyed by summary index. The dictionary is exposed through ResultList, so
        /// callers can add keys that dbj never issued; HandlerIndex accounts for those.
        /// </summary>
        private readonly Dictionary<int, 工具类.ClHz.ClHzItemList> _resultList = new Dictionary<int, 工具类.ClHz.ClHzItemList>();
        /// <summary>
        /// Maps each non-null HashCode to the index it was first given. This map is what makes
        /// later items with that key merge.
        /// </summary>
        private readonly Dictionary<string, int> _indexByHashCode = new Dictionary<string, int>();
        /// <summary>
        /// Holds the first item registered under each index. Later items with the same key add
        /// their quantities into this item.
        /// </summary>
        private readonly Dictionary<int, 工具类.ClHz.ClHzItem> _itemByIndex = new Dictionary<int, 工具类.ClHz.ClHzItem>();
        /// <summary>
        /// The item dbj registered last; dbm reads it. It is null until the first dbj call.
        /// </summary>
        private 工具类.ClHz.ClHzItem _current;
        /// <summary>
        /// Starts at 1, so summary indexes are 1, 2, 3 and so on. It only ever grows.
        /// </summary>
        private int _nextIndex = 1;

        /// <summary>
        /// All summary state comes from the field initializers, so every constructor starts with
        /// empty summaries and index 1.
        /// </summary>
        public CljgHelper()
        {
        }

        /// <summary> 目录所在文档的材料价格汇总 </summary>
        public CljgHelper(GcCatalog catalog)
            : this(catalog == null ? null : catalog.GetDocument())
        {
        }

        /// <summary> 材料价格汇总的结果，按汇总序号分组 </summary>
        public Dictionary<int, 工具类.ClHz.ClHzItemList> ResultList
        {
            get { return _resultList; }
        }

        /// <summary>
        /// 登记汇总项：同一键（HashCode）的项得到同一个汇总序号，新的键得到下一个序号；
        /// 键已登记过时，本项的数量（SL、DrQuantity，折为该项的单位：键不计单位的数量前缀，0.1 个“10t”为 1 个“t”）、合计与消耗量汇入该序号第一个登记的项
        /// </summary>
        public void dbj(工具类.ClHz.ClHzItem item)
        {
            int index;
            // An item with a null HashCode always takes a fresh index and is never entered in the
            // map, so such items never merge.
            if (item.HashCode == null || !_indexByHashCode.TryGetValue(item.HashCode, out index))
            {
                index = _nextIndex++;
                if (item.HashCode != null)
                    _indexByHashCode[item.HashCode] = index;
                // The new item becomes the accumulator for its index.
                _itemByIndex[index] = item;
            }
            else
            {
                var first = _itemByIndex[index];
                // Quantities are rescaled from this item's unit to the first item's unit. Example:
                // first is "t" with SL 5 and item is "10t" with SL 0.3; multiple is 10 and
                // firstMultiple is 1, so first.SL becomes 5 + 0.3 × 10 / 1 = 8.
                double multiple = UnitMultiple(item.DW), firstMultiple = UnitMultiple(first.DW);
                first.SL += item.SL * multiple / firstMultiple;
                // The explicit double-to-decimal casts throw OverflowException if a unit prefix is
                // beyond decimal's range.
                first.DrQuantity += item.DrQuantity * (decimal)multiple / (decimal)firstMultiple;
                // HJ is a money total, so it is added without unit rescaling.
                first.HJ += item.HJ;
                foreach (var hlItem in item.hlItems)
                {
                    // Each consumption item is re-parented to first. The items also stay in the
                    // merged item's own hlItems list, which is not cleared.
                    first.hlItems.Add(hlItem);
                    hlItem.ParentItem = first;
                }
            }
            // Index is set on both paths, so a merged item carries the same index as its first
            // item.
            item.Index = index;
            // On a repeat key, the later item becomes _current, not the first. dbm therefore files
            // the later item as well.
            _current = item;
        }

        /// <summary> 单位的数量前缀（“10t”为 10）；没有时为 1 </summary>
        private static double UnitMultiple(string unit)
        {
            // A null unit is treated as empty, which leads to a multiple of 1.
            string text = (unit ?? string.Empty).Trim();
            // The key's prefix takes every decimal digit (char.IsDigit, full-width １０ too): each is read by its value.
            char[] prefix = text.Substring(0, text.Length - 工具类.ClHz.Unit.GetSingleUnitValue(text).Length).ToCharArray();
            // Characters that are not digits, such as '.', are kept as they are. A prefix like
            // "0.5" still parses.
            for (int i = 0; i < prefix.Length; i++)
                if (char.IsDigit(prefix[i]))
                    prefix[i] = (char)('0' + (int)char.GetNumericValue(prefix[i]));
            double multiple;
            // Parsing uses the invariant culture with Float style. That style allows a sign, a
            // decimal point and an exponent, but not thousands separators, so "1,000" fails. An
            // empty, unparsable, zero or negative prefix yields 1.
            return double.TryParse(new string(prefix), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out multiple) && multiple > 0 ? multiple : 1;
        }

        /// <summary>
        /// 把最近登记的汇总项放入该序号的结果（已在其中时不再放入）
        /// </summary>
        public void dbm(工具类.ClHz.ClHzItemList list)
        {
            // Before any dbj call _current is null and nothing is added. The Contains check stops
            // the same item being filed twice.
            if (_current != null && !list.Contains(_current))
                list.Add(_current);
        }

        /// <summary>
        /// 整理汇总序号：下一个序号排在已用的序号之后
        /// </summary>
        public void HandlerIndex()
        {
            // This only raises _nextIndex, never lowers it. Example: with keys {1, 2, 7} and
            // _nextIndex 3, it becomes 8. The hash code map is not touched, so those external keys
            // never merge with new items.
            foreach (var index in _resultList.Keys)
                if (index >= _nextIndex)
                    _nextIndex = index + 1;
        }

        /// <summary>
        /// 汇总切换行下的消耗量：满足查询条件与全部过滤条件的每条消耗量登记为汇总项，放入其序号的结果
        /// </summary>
        public void haY(工具类.ClHz.FxgcSwitch switchRec, 工具类.ClHz.ClCalcParam param, 工具类.ClHz.QueryHzCondition condition, List<工具类.ClHz.QueryHzCondition> conditions)
        {
            foreach (var hlItem in switchRec.OfClass<HLItem>(false))
            {
                // An item is skipped if it fails condition or any non-null entry of conditions.
                // condition and the list must be non-null, while null entries in the list are
                // ignored.
                if (!condition.CalcCondition(hlItem) || conditions.Exists(p => p != null && !p.CalcCondition(hlItem)))
                    continue;
                var item = new 工具类.ClHz.ClHzItem();
                // The cast throws InvalidCastException for any HLItem that is not an HLRec.
                item.FromDrXh((工具类.ClHz.HLRec)hlItem, "");
                this.dbj(item);
                工具类.ClHz.ClHzItemList list;
                // The list for a new index is created on first use. dbm then files the item dbj
                // just made current.
                if (!_resultList.TryGetValue(item.Index, out list))
                    _resultList.Add(item.Index, list = new 工具类.ClHz.ClHzItemList());
                this.dbm(list);
            }
        }
        #endregion

    }
}
