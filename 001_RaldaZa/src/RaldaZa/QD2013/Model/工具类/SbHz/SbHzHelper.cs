using RaldaZa.QD2013.Model.工具类.ClHz;
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model.工具类.SbHz
{
    /// <summary>
    /// 造价指标哈希列表类。
    /// </summary>
    public partial class SbHzHelper : ClHzHelper
    {
        private SbHzItemList _sbHzList;
        public SbHzHelper()
        {
            _sbHzList = new SbHzItemList(this);
        }
        public SbHzItemList SbHzList
        {
            get { return _sbHzList; }
            set { _sbHzList = value; }
        }
        private void ClearInvalidData()
        {
        }
        /// <summary>
        /// 做指标汇总
        /// </summary>
        /// <param name="ahlList"></param>
        /// <param name="asl"></param>
        /// <param name="aSqSl"></param>
        /// <param name="aKzjSl"></param>
        protected override void DoHzHlList(IEnumerable<HLItem> ahlList, double asl = 1, double aSqSl = 1, double aKzjSl = 1)
        {
            foreach (HLItem resItem in ahlList)
            {
                //如果是序列定额，则分别对每一个定额计算指标
                if (resItem.IsXHL)
                {
                    /// <summary>
                    /// 用当前的序列定额构建指标列表，
                    /// 如果指标为空，则构建新的指标.
                    /// 如果已经存在该指标，则累加定额含量
                    /// </summary>
                    /// <param name="XHL">当前的序列定额</param>
                    this._sbHzList.FindAndAddHlx(resItem, asl, aSqSl, aKzjSl);
                }
                else
                {
                    this.DoTotalHlItem(resItem, asl, aSqSl, aKzjSl);
                }
            }
            this.ClearInvalidData();
        }
        /// <summary>
        /// 汇总单个定额
        /// </summary>
        /// <param name="hlItem"></param>
        /// <param name="sl"></param>
        /// <param name="sqSl"></param>
        /// <param name="kzjSl"></param>
        protected override void DoTotalHlItem(HLItem hlItem, double sl = 1, double sqSl = 1, double kzjSl = 1)
        {
            base.DoTotalHlItem(hlItem, sl, sqSl, kzjSl);
        }
        /// <summary>
        /// 做工程指标汇总
        /// </summary>
        /// <param name="gcCatalog"></param>
        /// <param name="model">0-全量
        /// 1-增量</param>
        /// <param name="isClear"></param>
        public void HzDir(GcCatalog gcCatalog, int model, bool isClear = true)
        {
            // Empties the duplicate table and the list before summarising, so the result is a full
            // rebuild. The base run then always gets isClear false and ignoreTempFx true.
            this.SbHzList.ClearHashTable();
            this.SbHzList.Clear();
            this.HzDir(gcCatalog, false, true);
        }
        /// <summary>
        /// 做指标汇总
        /// </summary>
        /// <param name="gcCatalog"></param>
        /// <param name="isClear"></param>
        /// <param name="ignoreTempFx"></param>
        protected override void HzDir(GcCatalog gcCatalog, bool isClear = true, bool ignoreTempFx = true)
        {
            base.HzDir(gcCatalog, isClear, ignoreTempFx);
        }
        /// <summary>
        /// 清空指标汇总数据
        /// </summary>
        public void ClearGcInputItemSl()
        {
            this.SbHzList.ClearGcInputItemSl();
        }
        /// <summary>
        /// 主控件自动汇总，
        /// 自动调用该方法。
        /// 计算工程量后，
        /// 做工程指标汇总.
        /// </summary>
        /// <param name="element">变更的元素</param>
        /// <param name="isClear">是否清空指标数据</param>
        /// <returns>返回工程指标数据集合</returns>
        public List<SbHzItem> HzAutoDetect(Element element, bool isClear = true)
        {
            return default(List<SbHzItem>);
        }
        public void UpdateIndexTable(SbHzHashCodes sbHzHashCodes, SbHzItem sbhz)
        {
        }
        public IMemento AddIndexTable(SbHzHashCodes sbHzHashCodes, SbHzItem sbhz)
        {
            return default(IMemento);
        }
        public IMemento InsertIndexTable(SbHzHashCodes sbHzHashCodes, SbHzItem sbhz, int index)
        {
            return default(IMemento);
        }
        /// <summary>
        /// 设置是否已经加载
        /// </summary>
        public void SetLoad(bool b)
        {
            this.SbHzList.SetLoad(b);
        }
        /// <summary>
        /// 添加非工程量输入的指标
        /// </summary>
        /// <param name="curCatalog"></param>
        public SbHzItem AddUserSbItem(GcCatalog curCatalog)
        {
            //构建指标类，方便指标汇总
            SbHzItem sbHzItem = new SbHzItem();
            //添加指标满替换性的SbItem对象
            this.AddUserSbItem(curCatalog, sbHzItem);
            // Returns the fresh item passed in, not the summary entry the inner call returns.
            return sbHzItem;
        }
        /// <summary>
        /// 添加非工程量输入的预定义
        /// sbItem
        /// </summary>
        /// <param name="curCatalog"></param>
        /// <param name="sbItem"></param>
        public SbHzItem AddUserSbItem(GcCatalog curCatalog, SbItem sbItem)
        {
            // InitGczh maps each catalog to its user-defined entries. Every entry is attached
            // under the parent and placed after it.
            Dictionary<GcCatalog, List<SbItem>> list = InitGczh(curCatalog);
            //将sbItem加入指标哈希列表和列表
            SbHzItem sbHzItem = this.SbHzList.FindAndAddSbItem(sbItem);
            foreach (KeyValuePair<GcCatalog, List<SbItem>> items in list)
            {
                foreach (SbItem sbItema in items.Value)
                {
                    // Reset for every entry because earlier inserts shift the parent's position.
                    int index = 0;
                    //将非工程量输入的指标项汇总进去
                    SbHzItem temp = this.SbHzList.FindAndAddSbItem(sbItema, 2);
                    // FindAndAddSbItem appends a new entry at the end; it is taken out so that the
                    // insert below lists it once, after the parent.
                    this.SbHzList.Remove(temp);
                    //添加指标到指标数据集，
                    //不属于工程量指标
                    sbHzItem.AddUserSbhz(sbItema);
                    //对sbHzItem进行排序，将用户填加的指标指标按照关系插入到该指标之后
                    foreach (SbHzItem sbHzItema in this.SbHzList)
                    {
                        // Linear search for the parent by reference. index ends at the parent's
                        // position.
                        if (sbHzItema == sbHzItem)
                        {
                            break;
                        }
                        ++index;
                    }
                    // Each entry goes directly after the parent, so entries end up in reverse
                    // order. Example: parent at 2, entries A then B gives parent, B, A at 2, 3, 4.
                    this.SbHzList.Insert(index + 1, temp);
                }
            }
            return sbHzItem;
        }
        /// <summary>
        /// 插入非工程量输入的指标
        /// </summary>
        /// <param name="curCatalog"></param>
        /// <param name="index"></param>
        public SbHzItem InsertUserSbItem(GcCatalog curCatalog, int index)
        {
            //构建指标类，方便指标汇总
            SbHzItem sbHzItem = new SbHzItem();
            //插入指标满替换性的SbItem对象
            this.InsertUserSbItem(curCatalog, index, sbHzItem);
            return sbHzItem;
        }
        /// <summary>
        /// 插入非工程量输入的预定义
        /// sbItem
        /// </summary>
        /// <param name="curCatalog"></param>
        /// <param name="index"></param>
        /// <param name="sbItem"></param>
        public SbHzItem InsertUserSbItem(GcCatalog curCatalog, int index, SbItem sbItem)
        {
            // Unlike AddUserSbItem, the position is the caller's index and is never recomputed.
            Dictionary<GcCatalog, List<SbItem>> list = InitGczh(curCatalog);
            //将sbItem加入指标哈希列表和列表
            SbHzItem sbHzItem = this.SbHzList.FindAndAddSbItem(sbItem);
            // Every entry is inserted at index + 1, so later ones push earlier ones down. Example:
            // index 4 puts A at 5, then B at 5 and A at 6.
            foreach (KeyValuePair<GcCatalog, List<SbItem>> items in list)
            {
                foreach (SbItem sbItema in items.Value)
                {
                    //将非工程量输入的指标项汇总进去
                    SbHzItem temp = this.SbHzList.FindAndAddSbItem(sbItema, 2);
                    // FindAndAddSbItem appends a new entry at the end; it is taken out so that the
                    // insert below lists it once, after the parent.
                    this.SbHzList.Remove(temp);
                    //添加指标到指标数据集，
                    //不属于工程量指标
                    sbHzItem.AddUserSbhz(sbItema);
                    //对sbHzItem进行排序，将用户填加的指标指标按照关系插入到该指标之后
                    this.SbHzList.Insert(index + 1, temp);
                }
            }
            return sbHzItem;
        }
        /// <summary>
        /// 删除指标
        /// </summary>
        /// <param name="sbHzHashCodes"></param>
        /// <param name="items"></param>
        public void DeleteSbItem(SbHzHashCodes sbHzHashCodes, List<SbHzItem> items)
        {
        }
        /// <summary>
        /// 获取指标编码在序列中的路径
        /// </summary>
        /// <param name="catalog"></param>
        /// <returns></returns>
        public string GetCatalogPath(GcCatalog catalog)
        {
            return default(string);
        }
        /// <summary>
        /// 生成造价指标
        /// 精指标对象转换
        /// </summary>
        /// <param name="aXHL"></param>
        public SbHzItem GenerateSbHzItem(HLItem aXHL)
        {
            return new SbHzItem();
        }
        /// <summary>
        /// 生成造价指标 
        /// 用户填加造价指标
        /// 非工程量输入的造价指标
        /// </summary>
        /// <param name="sbItem"></param>
        public SbHzItem GenerateSbHzItem(SbItem sbItem)
        {
            return new SbHzItem();
        }
        /// <summary>
        /// 生成指标在工程量输入中的构建指标的内涵
        /// </summary>
        /// <param name="curCatalog"></param>
        /// <param name="sbHzItem"></param>
        public SbItem GenerateSbItem(GcCatalog curCatalog, SbHzItem sbHzItem)
        {
            return default(SbItem);
        }
        public bool MoveToIndexTable(SbHzHashCodes sbHzHashCodes, SbHzItem sbhz, int step)
        {
            return default(bool);
        }
        /// <summary>
        /// 取目录及其全部下级目录（深度优先，目录自身在前）中用户输入的设备汇总项，
        /// 按所在目录分组；没有设备汇总项的目录不列出。
        /// </summary>
        /// <param name="curCatalog">当前目录</param>
        private Dictionary<GcCatalog, List<SbItem>> InitGczh(GcCatalog curCatalog)
        {
            Dictionary<GcCatalog, List<SbItem>> result = new Dictionary<GcCatalog, List<SbItem>>();
            if (curCatalog == null)
            {
                return result;
            }
            curCatalog.ForEachCatalogs<GcCatalog>(catalog =>
            {
                if (catalog.HasSbHzItem())
                {
                    result[catalog] = catalog.SbItems.ToList();
                }
            }, true, false);
            return result;
        }
        /// <summary>
        /// 在汇总列表中查找已经汇总了该定额（或指标）的设备汇总项：
        /// 汇总项本身即是它，或它在汇总项的定额列表中。没有时返回 null。
        /// </summary>
        /// <param name="aXHL">定额或用户输入的指标</param>
        public SbHzItem FindSbItemInXHLList(HLItem aXHL)
        {
            if (aXHL == null || this.SbHzList == null)
            {
                return null;
            }
            foreach (SbHzItem item in this.SbHzList)
            {
                if (item == aXHL || item.HlRecList.Contains(aXHL))
                {
                    return item;
                }
            }
            return null;
        }
    }
}
