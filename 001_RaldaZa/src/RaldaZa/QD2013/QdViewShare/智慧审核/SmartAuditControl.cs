/*
 * A WinForms user control that gets audit items for the open document from a cloud API, adjusts
 * them and shows them as a DevExpress tree in tlAuditItem. LoadPageData requests the items, adds
 * standard quantities and passes them to SetData. SetData keeps the unfiltered list in
 * _originalData and, except on the SmartAudit page, binds a display list. FilterAbnormalData,
 * FilterDataByConditions and ResetToOriginalData rebuild _qjzCompareList from _originalData,
 * relink parents, recalculate indicators and rebind through QjzXmCompareTreeListBand and then
 * BandGrid. IsAbnormalFiltered records which of these states the tree shows.
 */
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Report;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QdViewShare;
using RaldaZa.UIControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RaldaZa.QD2013.QdViewShare.智慧审核
{
    public partial class SmartAuditControl : UserControl
    {
        /// <summary>
        /// Source of the document on every read of _doc; set once in the constructor, where a null
        /// value is rejected.
        /// </summary>
        private readonly IDocumentWorkspace _workspace;

        /// <summary>
        /// Read through the workspace each time rather than cached, so it is null once the document
        /// is closed; LoadPageData checks for that before any request.
        /// </summary>
        private Model.Document _doc
        {
            get { return _workspace.Document; }
        }

        // 页面类型
        private AuditPageType _pageType;
        private string versionId = "";
        /// <summary>
        /// Assigned only by SetData and LoadIndividualEntry. Every filter and ResetToOriginalData
        /// read this list rather than _qjzCompareList, so applying one filter after another does
        /// not stack them.
        /// </summary>
        private List<Gcregion> _originalData;  // 智审明细原始数据,前台可能有过滤等备份下原始数据，供过滤等操作
        /// <summary>
        /// The list bound to tlAuditItem and read by BandGrid, GetAllData and
        /// QjzXmCompareTreeListBand. It stays null until SetData, LoadIndividualEntry or a filter
        /// assigns it; GetAllData then returns an empty list.
        /// </summary>
        private List<Gcregion> _qjzCompareList;

        // 是否按检查模型中的异常项目过滤
        private bool _useCheckModelFilter;
        private bool isBtnYc;
        private int _expandLevel;
        private bool _isLoadingDetail;
        private string _lastRequestedPath;

        // 标识列表是否进行异常项过滤，默认是false
        public bool IsAbnormalFiltered { get; set; } = false;

        /// <summary>
        /// A null workspace throws ArgumentNullException. The page type is fixed for the control's
        /// lifetime and decides both the layout and the loading path.
        /// </summary>
        public SmartAuditControl(IDocumentWorkspace workspace, AuditPageType pageType)
        {
            // This must come first because InitializeUIByPageType sets Visible on pnlMxItem and
            // splitter1, which stay null until the designer code creates them.
            InitializeComponent(); // ← 放在最前面
            _workspace = workspace ?? throw new ArgumentNullException(nameof(workspace));
            _pageType = pageType;

            // 根据类型初始化UI可见性
            InitializeUIByPageType();
        }

        // 主要方法：加载页面数据
        public async Task LoadPageData()
        {
            // With no open document a warning is shown, and the current lists and tree are left
            // untouched.
            if (_doc == null)
            {
                MessageBox.Show("文件已关闭,请先开启文件", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The IndividualEntry page never contacts the cloud. It binds an empty tree, clears
            // the abnormal-filter flag and returns.
            if (_pageType == AuditPageType.IndividualEntry)
            {
                LoadIndividualEntry();
                this.IsAbnormalFiltered = false;  // 当前页面加载，如果是智审只有取消智审，切换视口和文件打开时刷新过滤，否则设为false
                return;
            }

            // The enum's numeric value is sent unchanged as the type parameter of the request
            // below.
            int type = (int)_pageType;

            // Any exception from the requests, the deserialization or the processing below ends in
            // one error MessageBox, and the tree keeps whatever it showed before.
            try
            {
                // The value from _doc.Interface84(0, 4) is sent as cjdwId. It is later compared to
                // a fixed id to choose where the standard quantities come from.
                string cjdwId = _doc.Interface84(0, 4);
                string apiResult = await APIHelper.GetDataAsync(CloudConfig.FilterSmartReviewItem, new { 
                    type = type, gcId = _doc.GcSetup.DataSource, cjdwId = cjdwId
                });
                List<Gcregion> dataList = JsonConvert.DeserializeObject<List<Gcregion>>(apiResult);
                int version = 0;
                // A VersionNumber that is not an integer counts as 0 and skips the adjustments
                // below. For example, "201712" parses to 201712 and passes the 201710 threshold.
                if (!int.TryParse(_doc.VersionNumber, out version))
                {
                    version = 0;
                }
                if (version >= 201710)
                {
                    LoadFzdGfxmGs();
                    // For each top-level item, pmflbm is copied from its first 分部分项 child (null
                    // when there is none), and the result of the 钢筋量 child is divided by 1000.
                    dataList.ForEach(r =>
                    {
                        r.pmflbm = r.children.Where(a => a.listType == "分部分项").FirstOrDefault()?.pmflbm;
                        if (r.children.Where(a => a.listType == "钢筋量").Any())
                        {
                            Gcregion region = r.children.Where(a => a.listType == "钢筋量").FirstOrDefault();
                            double jl = 0.0;
                            // Example: a result of "2500" becomes "2.5" in both result and
                            // oldResult. An unparseable result leaves jl at 0 and becomes "0",
                            // which the filters later treat as having no result.
                            double.TryParse(region.result, out jl);
                            region.result = (jl / 1000.0).ToString();
                            region.oldResult = (jl / 1000.0).ToString();
                          
                        }
                    });
                }

                // Documents with this cjdwId take their standard quantities from a separate
                // handler, keyed by project and current user. All other documents depend on
                // workgroup permissions.
                if (cjdwId == "KLWYZF191")
                {
                    //获取香港市政标准工程数量数据
                    string num = await APIHelper.GetDataAsync("/qdhandler.ashx?Method=GetHKZZBZGCShuLiangTZ", new { gcid = _doc.GcSetup.DataSource, userid = User.CurrentUser().Id });
                    // An empty answer leaves num on every node as the first request delivered it.
                    if (!string.IsNullOrEmpty(num))
                    {
                        // 遍历 dataList 的所有节点并设置 num 属性
                        SetNumForAllNodes(dataList, num);
                    }
                }
                else
                {
                    // 用户是否有权限查看清单标准量工程量数据
                    bool 安装量工程量权限 = await SecurityManager.QueryWorkgroupPermissionAsync("BcBbLSYJSLCL");
                    bool 土建工程量权限 = await SecurityManager.QueryWorkgroupPermissionAsync("BcBbLSTJSLCL");
                    bool 市政工程量权限 = await SecurityManager.QueryWorkgroupPermissionAsync("BcBbLSSzSLCL");
                    // Any one of the three workgroup permissions is enough to fetch the quantity
                    // data. With none of them, no second request is made.
                    if (安装量工程量权限 || 土建工程量权限 || 市政工程量权限)
                    {
                        apiResult = await APIHelper.GetDataAsync(CloudConfig.GetBcBbLSGcLiangData, new
                        {
                            gcId = _doc.GcSetup.DataSource
                        });
                        if (!string.IsNullOrEmpty(apiResult))
                        {
                            // The response is read dynamically. num always goes to every node,
                            // while shty and dftype are written only when both are present; for
                            // example, a response with shty but no dftype sets num alone.
                            dynamic lsGcLiangObj = JsonConvert.DeserializeObject(apiResult);
                            // 遍历 dataList 的所有节点并设置 num 属性
                            SetNumForAllNodes(dataList, lsGcLiangObj.num, (lsGcLiangObj.shty != null && lsGcLiangObj.dftype != null), lsGcLiangObj.shty, lsGcLiangObj.dftype);
                        }
                    }
                }

                // SetData runs whether or not quantities were fetched, and it is this method's
                // only route to the tree.
                SetData(dataList);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"加载数据失败: {ex.Message}", "错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // 根据配置过滤结果为空的节点
        private List<Gcregion> FilterEmptyItems(List<Gcregion> list, bool filterEmpty)
        {
            // With the config switch off or a null list, the input list itself is returned, so the
            // caller relinks and binds those same node objects. Otherwise
            // FilterEmptyNodesRecursive works on the list returned by CloneGcregionList.
            if (list == null || !filterEmpty)
            {
                return list;
            }

            return FilterEmptyNodesRecursive(Gcregion.CloneGcregionList(list));
        }

        /// <summary>
        /// 公共方法：设置数据（供外部调用）
        /// </summary>
        public void SetData(List<Gcregion> dataList)
        {
            // A null or empty list shows a message and leaves _originalData, _qjzCompareList and
            // the tree unchanged.
            if (dataList == null || dataList.Count == 0)
            {
                ShowMessage("暂无数据");
                return;
            }

            // The unfiltered list is kept for later filters. On the SmartAudit page nothing is
            // bound here, so the tree stays as it was until a filter or reset method rebuilds it.
            _originalData = dataList;

            // 新增：根据配置过滤结果为空的节点
            if (_pageType != AuditPageType.SmartAudit)
            {
                var filteredList = FilterEmptyItems(dataList, IsSmartReviewFilterEmptyNode());
                // 确保parent属性被正确设置
                SetupParentReferences(filteredList);
                // Indicators are calculated and columns sized before BandGrid rebuilds the nodes;
                // every method here that rebinds uses this same order.
                _qjzCompareList = filteredList;
                QjzXmCompareTreeListBand();
                BandGrid(tlAuditItem, null);
            }


        }

        // 智审中调用此方法过滤异常项
        public void FilterAbnormalData()
        {
            // Before SetData has stored a non-empty list there is nothing to filter. A message is
            // shown and IsAbnormalFiltered keeps its value.
            if (_originalData == null || _originalData.Count == 0)
            {
                ShowMessage("暂无数据");
                return;
            }
            try
            {
                // 使用SerializableData.cs中的CloneGcregionList方法克隆原始数据
                List<Gcregion> dataToFilter = Gcregion.CloneGcregionList(_originalData);

                // 递归过滤数据，只保留异常项
                List<Gcregion> filteredList = new List<Gcregion>();
                // Each top-level item becomes either a trimmed copy or null. For example, of three
                // items where only the second has an abnormal descendant, filteredList holds a
                // single copy of the second.
                foreach (var node in dataToFilter)
                {
                    var filteredNode = FilterNodeRecursive(node);
                    if (filteredNode != null)
                    {
                        filteredList.Add(filteredNode);
                    }
                }


                // 新增：根据配置过滤结果为空的节点，isSmartReviewFilterEmptyNode为否则列表显示结果为空数据
                var filteredList2 = FilterEmptyItems(filteredList, IsSmartReviewFilterEmptyNode());
                // 确保parent属性被正确设置
                SetupParentReferences(filteredList2);
                // 更新显示
                _qjzCompareList = filteredList2;
                // 标识列表是否进行异常项过滤
                IsAbnormalFiltered = true;

                // IsAbnormalFiltered is already true at this point, so a later ResetToOriginalData
                // takes its restore branch instead of reloading from the cloud.
                QjzXmCompareTreeListBand();
                BandGrid(tlAuditItem, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"过滤数据失败: {ex.Message}", "错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // 递归过滤节点
        private Gcregion FilterNodeRecursive(Gcregion node)
        {
            // 判断当前节点是否是异常项
            bool isAbnormal = ShouldKeepNode(node);

            // 处理子节点
            List<Gcregion> keptChildren = new List<Gcregion>();
            // Children are filtered before the node is judged, so a normal node survives only as
            // an ancestor of an abnormal one. For example, a group with abnormal child A and
            // normal child B returns a copy of the group holding only A.
            if (node.children != null && node.children.Count > 0)
            {
                foreach (var child in node.children)
                {
                    var filteredChild = FilterNodeRecursive(child);
                    if (filteredChild != null)
                    {
                        keptChildren.Add(filteredChild);
                    }
                }
            }

            // 如果当前节点是异常项，或者有需要保留的子节点，则保留当前节点
            if (isAbnormal || keptChildren.Count > 0)
            {
                // 创建新的节点副本，只包含需要保留的子节点
                var resultNode = new Gcregion
                {
                    id = node.id,
                    transCode = node.transCode,
                    pid = node.pid,
                    name = node.name,
                    result = node.result,
                    oldResult = node.oldResult,
                    validity = node.validity,
                    index = node.index,
                    xuhao = node.xuhao,
                    type = node.type,
                    level = node.level,
                    useLevel = node.useLevel,
                    showBold = node.showBold,
                    color = node.color,
                    listType = node.listType,
                    iscalc = node.iscalc,
                    expand = node.expand,
                    selected = node.selected,
                    num = node.num,
                    zzmin = node.zzmin,
                    zzmax = node.zzmax,
                    zzrange = node.zzrange,
                    jhgs = node.jhgs,
                    jhgcl = node.jhgcl,
                    hyyt = node.hyyt,
                    fb = node.fb,
                    sgjjjk = node.sgjjjk,
                    dftype = node.dftype,
                    effect = node.effect,
                    timeSpent = node.timeSpent,
                    isQfg = node.isQfg,
                    isSum = node.isSum,
                    isSumList = node.isSumList,
                    isAudit = node.isAudit,
                    legalSortCode = node.legalSortCode,
                    cLinkId = node.cLinkId,
                    fHLinkId = node.fHLinkId,
                    favg = node.favg,
                    parent = node.parent,           // 保留父节点引用
                    rowRuleDetails = node.rowRuleDetails,
                    children = keptChildren
                };

                // Only the properties listed in the initializer are carried over. pmflbm and shty,
                // which LoadPageData sets, and any property added to Gcregion reach the copy only
                // if listed there. The copied parent is replaced later by SetupParentReferences.
                return resultNode;
            }


            // 如果当前节点不是异常项，且没有需要保留的子节点，则不保留当前节点
            return null;
        }

        // 判断节点是否应该保留（是否是异常项）
        private bool ShouldKeepNode(Gcregion node)
        {
            // 异常项判断条件：
            // 1. 结果不为0且不等于"─"（表示有计算结果）
            // 2. 结果在正常范围内（zzmin <= result <= zzmax）

            // 判断结果是否为异常值
            if (node.result == null || node.result == "" || node.result == "0" || node.result == "─" || node.iscalc == 0)
            {
                // A node is never kept for its own sake when its result is null, "", "0" or "─",
                // or when iscalc is 0. For example, result "12" with iscalc 1 goes to
                // IsNormalResult, which returns false, so the node is kept as abnormal.
                return false;
            }

            // 检查是否在正常范围内
            bool isNormal = IsNormalResult(node.result);

            // 返回是否是异常项（非正常结果则为异常项）
            return !isNormal;
        }

        // 判断结果是否正常
        private bool IsNormalResult(string value)
        {
            // Null or empty counts as normal here. The final else branch, which returns false, is
            // therefore reached only by whitespace-only values such as "  ".
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // 检查是否有预算条件连接线
            if (!string.IsNullOrEmpty(value.Trim()))
            {
                // A value containing '|' holds several segments. It is normal only when no segment
                // has a positive leading number and every segment without '~' is numeric. For
                // example, "0~5|0" is normal, while "0~5|2" and "0~5|x" are not.
                var arr = value.Trim().Split('|');
                if (arr.Length > 1)
                {
                    foreach (string s in arr)
                    {
                        var arr2 = s.Split(new[] { "~" }, StringSplitOptions.None);
                        if (arr2.Length > 1)
                        {
                            double v;
                            // A left side that does not parse leaves v at 0, so a segment such as
                            // "x~5" counts as normal.
                            double.TryParse(arr2[0].Trim(), out v);
                            // 只要有一个不符合，就将所有数据都返回，不显示
                            if (v > 0)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // 如果只有一个值，检查是否为0
                            double singleValue;
                            if (double.TryParse(s.Trim(), out singleValue))
                            {
                                if (singleValue > 0)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                // 如果不能转换为数字，假设它是异常的
                                return false;
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    // A single range "a~b" is normal when a is empty, "0" or not positive, or when
                    // b is "0". For example, "0~10" and "3~0" are normal, while "3~10" is
                    // abnormal. A non-numeric left side such as "x~5" makes double.Parse throw
                    // FormatException, which FilterAbnormalData reports in its catch.
                    var parts = value.Trim().Split(new[] { "~" }, StringSplitOptions.None);
                    if (parts.Length > 1)
                    {
                        return (string.IsNullOrEmpty(parts[0]) || parts[0] == "0" || double.Parse(parts[0]) <= 0) ||
                               value == "" || parts[1] == "0" || value == null || value == "无" ||
                               (double.Parse(value.Split('~')[0].Trim()) <= 0 && 0 <= double.Parse(parts[1]));
                    }
                    else
                    {
                        // 如果没有~符号，尝试直接解析为数字并检查是否为0
                        double singleValue;
                        // Without '~', a value is normal only when it parses to exactly zero, such
                        // as "0.0". Values like "5", and text such as "无", are abnormal.
                        if (double.TryParse(value.Trim(), out singleValue))
                        {
                            // 如果是0，则认为是正常结果
                            return singleValue == 0;
                        }
                        else
                        {
                            // 不能解析为数字，可能是文本结果，认为是异常的
                            return false;
                        }
                    }
                }
            }
            else
            {
                // 如果value为null或空字符串，认为是异常的
                return false;
            }
        }

        /// <summary>
        /// Keeps nodes that pass HasValidResult, plus their ancestors, without the range test that
        /// FilterAbnormalData applies, and still sets IsAbnormalFiltered to true. The check-model
        /// query runs only when _useCheckModelFilter is set.
        /// </summary>
        public void FilterDataByConditions(bool _isfilterempty = false)
        {
            // 获取参数
            string result = ""; // 异常项目
            if (_useCheckModelFilter)
            {
                // The tender check list is placed in the SQL text with each single quote doubled,
                // so a code such as O'A is written as O''A inside the string literal.
                string checkModelCode = (_doc.GcSetup.TenderCheckLst ?? "").Replace("'", "''");
                // group_concat joins the ids of check items whose resulttext is 是 into one
                // comma-separated string. When that string is empty, the fixed list below is used
                // instead.
                result = DB.ExecuteScalarAsync(CloudConfig.QDFILEDB2022,
                    $"select group_concat(id,',') from qd_tscheckitems where checkmodelcode='{checkModelCode}' and resulttext='是'")?.ToString();
                if (string.IsNullOrEmpty(result))
                {
                    result = "65465,11111";
                }
            }

            if (_originalData == null || _originalData.Count == 0)
            {
                ShowMessage("暂无数据");
                return;
            }

            try
            {
                // 克隆原始数据
                List<Gcregion> dataToFilter = Gcregion.CloneGcregionList(_originalData);

                // 递归过滤数据
                List<Gcregion> filteredList = FilterEmptyNodesRecursive(dataToFilter);

                // 如果_isfilterempty为true，再进行一次空节点过滤
                if (_isfilterempty)
                {
                    // This second pass uses the static Gcregion.FilterEmptyNodesRecursive, not the
                    // private method of the same name in this class.
                    filteredList = Gcregion.FilterEmptyNodesRecursive(filteredList);
                }

                // 确保parent属性被正确设置
                SetupParentReferences(filteredList);
                // 更新显示
                _qjzCompareList = filteredList;

                // 标识列表是否进行异常项过滤
                IsAbnormalFiltered = true;
                QjzXmCompareTreeListBand();
                BandGrid(tlAuditItem, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"过滤数据失败: {ex.Message}", "错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // 递归过滤空节点
        private List<Gcregion> FilterEmptyNodesRecursive(List<Gcregion> nodes)
        {
            // A node with a result is kept as the same object, with its children replaced by their
            // filtered list. A node without a result survives only as a new copy when some
            // descendant has one. Leaves without a result are dropped. For example, A (no result)
            // with children B ("0") and C ("3") gives a copy of A holding only C.
            var filteredNodes = new List<Gcregion>();

            foreach (var node in nodes)
            {
                if (HasValidResult(node))
                {
                    filteredNodes.Add(node);

                    if (node.children != null && node.children.Count > 0)
                    {
                        // This reassigns children on the kept node itself, which is why both
                        // callers pass the list from CloneGcregionList rather than _originalData.
                        node.children = FilterEmptyNodesRecursive(node.children);
                    }
                }
                else if (node.children != null && node.children.Count > 0)
                {
                    var filteredChildren = FilterEmptyNodesRecursive(node.children);

                    if (filteredChildren.Count > 0)
                    {
                        var parentNode = new Gcregion
                        {
                            id = node.id,
                            transCode = node.transCode,
                            pid = node.pid,
                            name = node.name,
                            result = node.result,
                            oldResult = node.oldResult,
                            validity = node.validity,
                            index = node.index,
                            xuhao = node.xuhao,
                            type = node.type,
                            level = node.level,
                            useLevel = node.useLevel,
                            showBold = node.showBold,
                            color = node.color,
                            listType = node.listType,
                            iscalc = node.iscalc,
                            expand = node.expand,
                            selected = node.selected,
                            num = node.num,
                            zzmin = node.zzmin,
                            zzmax = node.zzmax,
                            zzrange = node.zzrange,
                            jhgs = node.jhgs,
                            jhgcl = node.jhgcl,
                            hyyt = node.hyyt,
                            fb = node.fb,
                            sgjjjk = node.sgjjjk,
                            dftype = node.dftype,
                            effect = node.effect,
                            timeSpent = node.timeSpent,
                            isQfg = node.isQfg,
                            isSum = node.isSum,
                            isSumList = node.isSumList,
                            isAudit = node.isAudit,
                            legalSortCode = node.legalSortCode,
                            cLinkId = node.cLinkId,
                            fHLinkId = node.fHLinkId,
                            favg = node.favg,
                            parent = node.parent,           // 保留父节点引用
                            rowRuleDetails = node.rowRuleDetails,
                            children = filteredChildren
                        };

                        filteredNodes.Add(parentNode);
                    }
                }
            }

            return filteredNodes;
        }

        /// <summary>
        /// After a filter, this rebinds _originalData, pruned of empty results only when the config
        /// asks for it, and clears the flag. Otherwise it reloads from the cloud, unless the
        /// document's DataSource2 is listed in the soft/eleDataSource section.
        /// </summary>
        public void ResetToOriginalData()
        {
            // Before any SetData there is nothing to restore, and neither branch runs.
            if (_originalData == null) return;
            if (IsAbnormalFiltered)
            {
                var filteredList = FilterEmptyItems(_originalData, IsSmartReviewFilterEmptyNode());
                // 确保parent属性被正确设置
                SetupParentReferences(filteredList);
                _qjzCompareList = filteredList;

                IsAbnormalFiltered = false;
                UpdateAbnormalDisplay();
                QjzXmCompareTreeListBand();
                BandGrid(tlAuditItem, null);
            }
            else
            {
                var eleDataSource = _doc.DySection.Find(a => a.Pid == "soft" && a.Code == "eleDataSource");
                // Value is split on ';'. For example, "A;B" with DataSource2 "B" skips the reload,
                // and a missing entry always reloads.
                if (!(eleDataSource != null && eleDataSource.Value.Split(';').Contains(_doc.GcSetup.DataSource2)))
                {
                    LoadPageData(); //新增后QdViewHelper2中调用此方法刷新智审

                }
            }
        }

        public void UpdateAbnormalDisplay()
        {
            // 更新异常项数显示
        }

        /// <summary>
        /// Walks only the top-level tree nodes and follows each item's children lists, so collapsed
        /// rows are counted too; IsAbnormalCode judges each node. For example, a top node with
        /// result "5" and one child "0~3" counts 1.
        /// </summary>
        public int GetAbnormalCount()
        {
            int count = 0;
            if (this.tlAuditItem.Nodes != null)
            {
                foreach (TreeListNode node in this.tlAuditItem.Nodes)
                {
                    count += CountAbnormalNode(node.Tag as Gcregion);
                }
            }

            return count;
        }

        // 获取所有数据
        public List<Gcregion> GetAllData()
        {
            // Flattens _qjzCompareList in pre-order, parent before children, so A with children B
            // and C yields A, B, C. The entries are the bound node objects themselves.
            List<Gcregion> allData = new List<Gcregion>();

            // 遍历顶级节点
            foreach (var item in _qjzCompareList ?? new List<Gcregion>())
            {
                AddNode(item, allData);
            }

            return allData;
        }

        // 计算审核量价指标结果并设置结果列
        private void QjzXmCompareTreeListBand()
        {
            // 计算审核量价指标结果
            GcregionRequest.CalculateResultZb(_qjzCompareList);
            // Indicator results are calculated on _qjzCompareList. Every caller rebinds with
            // BandGrid right after this.
            this.ResultBandGrid(tlAuditItem);
        }

        // 只显示结果列
        private void ResultBandGrid(cxTreeList treeList)
        {

            // Columns are addressed by index, following the AddRange order in InitializeComponent:
            // 0 xuhao to 13 favg, 14 LResult, 15 JResult, 16 to 20 plan and other fields, 21
            // selected. Reordering that array shifts every setting here. AutoWidth is off so the
            // fixed widths hold.
            tlAuditItem.OptionsView.AutoWidth = false;
            tlAuditItem.Columns[0].BestFit();    //自适应宽度 （序号）
            tlAuditItem.Columns[1].BestFit();    //自适应宽度 （编码）
            tlAuditItem.Columns[2].Width = 300;  // 名称/成果文件中的审核指标或所选清单模版中的指标
            tlAuditItem.Columns[3].Width = 70;
            tlAuditItem.Columns[4].BestFit();    //自适应宽度 （单位）
            tlAuditItem.Columns[5].Width = 70;
            tlAuditItem.Columns[6].Width = 74;
            tlAuditItem.Columns[7].Width = 74;
            tlAuditItem.Columns[8].Width = 74;
            tlAuditItem.Columns[9].Width = 54;
            tlAuditItem.Columns[10].Width = 54;
            tlAuditItem.Columns[11].Width = 54;
            tlAuditItem.Columns[12].Width = 54;
            tlAuditItem.Columns[13].Width = 54;

            tlAuditItem.Columns[14].Width = 75; //第一个指标
            tlAuditItem.Columns[15].Width = 75; //第二个指标
            // Columns 14 and 15 stay visible only when _doc.Interface84(2, 4) equals the id that
            // HyConfigHelper returns for that key. The lines below remove both from the
            // customization form in every case.
            if (_doc.Interface84(2, 4) != HyConfigHelper.GetValue("国网江苏标院CjdwId"))  //2017 版智慧审核
            {
                tlAuditItem.Columns[14].Visible = false;  // 量指标
                tlAuditItem.Columns[14].OptionsColumn.ShowInCustomizationForm = false;
                tlAuditItem.Columns[15].Visible = false;  // 价指标
                tlAuditItem.Columns[15].OptionsColumn.ShowInCustomizationForm = false;
            }
            // Columns 16 to 20 are always hidden, and columns 14 to 20 cannot be shown again from
            // the customization form.
            tlAuditItem.Columns[16].Visible = false;
            tlAuditItem.Columns[17].Visible = false;
            tlAuditItem.Columns[18].Visible = false;
            tlAuditItem.Columns[19].Visible = false;
            tlAuditItem.Columns[20].Visible = false;

            tlAuditItem.Columns[14].OptionsColumn.ShowInCustomizationForm = false;
            tlAuditItem.Columns[15].OptionsColumn.ShowInCustomizationForm = false;
            tlAuditItem.Columns[16].OptionsColumn.ShowInCustomizationForm = false;
            tlAuditItem.Columns[17].OptionsColumn.ShowInCustomizationForm = false;
            tlAuditItem.Columns[18].OptionsColumn.ShowInCustomizationForm = false;
            tlAuditItem.Columns[19].OptionsColumn.ShowInCustomizationForm = false;
            tlAuditItem.Columns[20].OptionsColumn.ShowInCustomizationForm = false;

            // A new caption-less check editor is created on each call for the selected column.
            // This local variable shadows the field of the same name.
            RepositoryItemCheckEdit repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            repositoryItemCheckEdit1.ShowCaption = false;
            tlAuditItem.Columns[21].ColumnEdit = repositoryItemCheckEdit1;
        }

        // 范围值格式化函数
        private string FormatInterval(string minValue, string maxValue)
        {
            // Examples: ("1", "5") gives "1 ≤ value ≤ 5", (null, "5") gives "max ≤ 5", ("1", null)
            // gives "min ≤ 1", and two nulls give "". Empty strings are not treated as missing.
            if (minValue == null && maxValue == null)
            {
                return "";
            }

            if (minValue == null)
            {
                return $"max ≤ {maxValue}";
            }

            if (maxValue == null)
            {
                return $"min ≤ {minValue}";
            }

            return $"{minValue} ≤ value ≤ {maxValue}";
        }

        // 智审
        private void tlAuditItem_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            // Only cells whose field is ZDZ get a hint. A new HtmlToolTipController is built and
            // shown each time such a cell is styled.
            if (e.Column.FieldName == "ZDZ")
            {
                HtmlToolTipController htmlToolTipController1 = new HtmlToolTipController();
                htmlToolTipController1.HtmlImage = Properties.Resources._0041_加载中;

                // 审定值
                var kvArr = (e.CellValue ?? "0").ToString().Split('|');
                if (kvArr.Length > 0)
                {
                    // Only the first '|' segment is used, split on '+'. For example, "123+45|678"
                    // gives fGcId "123" and colCode "45", while "123" alone gives colCode "0". A
                    // null cell is read as "0".
                    var kv = kvArr[0].Split('+');
                    if (kv.Length > 0)
                    {
                        var fGcId = kv[0];
                        var rowCode = ((DevExpress.XtraTreeList.TreeList)tlAuditItem).GetNodeValue(e.Node, "encoding").ToString();
                        var colCode = kv.Length > 1 ? kv[1] : "0";
                        ToolTipTitleControllerArg args = new ToolTipTitleControllerArg();
                        args.FGcId = fGcId;
                        args.RowCode = rowCode;
                        args.ColCode = colCode;
                        htmlToolTipController1.Tag = args;

                        int year = 0;
                        int month = 0;
                        // PriceType 1, 2 and 3 pick the price, bid or current year and month. Any
                        // other type leaves both at 0 in the URL.
                        if (_doc.DateSetup.PriceType == 1)
                        {
                            year = _doc.DateSetup.PriceYear;
                            month = _doc.DateSetup.PriceMonth;
                        }
                        else if (_doc.DateSetup.PriceType == 2)
                        {
                            year = _doc.DateSetup.BidYear;
                            month = _doc.DateSetup.BidMonth;
                        }
                        else if (_doc.DateSetup.PriceType == 3)
                        {
                            year = _doc.DateSetup.CurrentYear;
                            month = _doc.DateSetup.CurrentMonth;
                        }

                        var code = _doc.GcSetup.CostCode;
                        var versionNumber = _doc.GcSetup.VersionNumber;
                        var baseUrl = HyConfigHelper.GetValue("VueApi");
                        // The URL is the configured VueApi base followed by a fixed page path and
                        // the seven query values in this order; month passes through
                        // PublicClass.ToZero.
                        var Url = baseUrl + string.Format(@"/jsbt/bz/chaoxian.html?gcId={0}&year={1}&month={2}&code={3}&rowCode={4}&colCode={5}&versionNumber={6}",
                            fGcId, year.ToString(), PublicClass.ToZero(month), code, rowCode, colCode, versionNumber);
                        htmlToolTipController1.HtmlTags.NavigationUrlString = Url;

                        var hh = this.tlAuditItem.ViewInfo.GetViewInfo(e.Column, e.Node);
                        // The hint is anchored 15 pixels below the bottom edge of the cell.
                        htmlToolTipController1.ShowHint((Control)sender, new Point(hh.Bounds.X, hh.Bounds.Bottom + 15), e.Column.FieldName);
                    }
                }
            }
            else
            {
                // The text colour of every other column comes from _doc.Interface84(2, 12) through
                // StringUtil.String2Color, with "255-0-0" as its second argument.
                e.Appearance.ForeColor = StringUtil.String2Color(_doc.Interface84(2, 12), "255-0-0");
            }
        }

        // 智审
        private void tlAuditItem_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {

        }

        // 加载智审明细树
        public void BandGrid(cxTreeList treeList, List<GcregionDetail> _detailsList)
        {
            // The lambda is first declared as null so that its body can call itself for children.
            // Nodes are appended without cell data, and each holds its Gcregion in Tag.
            Action<List<Gcregion>, TreeListNode> loadRowData = null;
            loadRowData = (items, parentNode) =>
            {
                if (items == null)
                {
                    return;
                }

                foreach (var item in items)
                {
                    // Null items are skipped, and a null children list ends that branch of the
                    // recursion.
                    if (item == null)
                    {
                        continue;
                    }

                    var currNode = treeList.AppendNode(null, parentNode);
                    currNode.Tag = item;

                    // 递归加载子节点数据
                    loadRowData(item.children, currNode);
                }

                // 设置树节点当前选中状态
                if (parentNode == null)
                {
                    // Focus is set once, in the top-level call after every node exists, to the
                    // node FindNodeByFieldValue returns for selected "1". When none matches, focus
                    // is left as the control set it.
                    var focusNode = treeList.FindNodeByFieldValue("selected", "1");
                    if (focusNode != null)
                    {
                        treeList.FocusedNode = focusNode;
                    }
                }
            };

            // BeginUpdate and EndUpdate wrap the clear and the rebuild so the tree repaints once.
            // Clearing first means repeated calls replace rows instead of adding to them.
            treeList.BeginUpdate();
            treeList.Nodes.Clear();
            loadRowData(_qjzCompareList, null);
            treeList.EndUpdate();
        }

        // 智审
        private void tlGsItems_DoubleClick(object sender, EventArgs e)
        {

        }

        // 递归计数异常节点
        private int CountAbnormalNode(Gcregion node)
        {
            // A Tag that is not a Gcregion counts as 0. Otherwise the node and all its descendants
            // reached through children are counted.
            if (node == null) return 0;

            int count = 0;

            // 判断当前节点是否为异常节点
            if (IsAbnormalCode(node.result)) count++;

            // 递归处理子节点
            if (node.children != null)
            {
                foreach (var child in node.children)
                {
                    count += CountAbnormalNode(child);
                }
            }

            return count;
        }

        // 重写的 Dispose 方法
        protected override void Dispose(bool disposing)
        {
            // When disposing, the reference to _originalData is dropped and the designer container
            // is disposed. base.Dispose runs in both cases.
            if (disposing)
            {
                // 安全处理原始数据
                _originalData = null;
                // 如果有其他需要清理的资源
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        public RaldaZa.UIControl.cxTreeListPlus tlAuditItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn29;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn31;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private Panel panel1;
        private cxSplitter splitter1;
        private cxTreeList tlGsItems;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colBM;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDW;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColumnFbfxHj;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColumnDjcsHj;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colHsDj;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colHsHj;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colQtf;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colXMTZ;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn13;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTzxs;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox4;
        private Panel panel2;
        private Panel pnlHeader;
        private Panel panel3;
        private Panel pnlMxItem;
        private Label label1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn14;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn15;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn16;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn17;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn18;
        private DevExpress.XtraTreeList.Columns.TreeListBand bandName;
        private DevExpress.XtraTreeList.Columns.TreeListBand bandDw;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand1;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand2;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand3;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand4;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand5;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand6;
        private DevExpress.XtraTreeList.Columns.TreeListBand treeListBand7;
        private DevExpress.XtraTreeList.Columns.TreeListBand 量指标结果;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn19;
        private DevExpress.XtraTreeList.Columns.TreeListBand 价指标结果;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn20;
        /// <summary>
        /// 按页面类型设置界面：智慧审核页显示明细列表，单项录入页只显示审核列表
        /// </summary>
        private void InitializeUIByPageType()
        {
            // The detail panel and its splitter are shown only on the SmartAudit page. On other
            // pages panel2, which holds tlAuditItem, fills the whole control.
            pnlMxItem.Visible = _pageType == AuditPageType.SmartAudit;
            splitter1.Visible = pnlMxItem.Visible;
        }

        /// <summary>
        /// 单项录入页：不向云端请求，列表从空白开始
        /// </summary>
        private void LoadIndividualEntry()
        {
            // Both lists are set to empty rather than null, so GetAllData returns nothing and
            // later filters report no data. BandGrid then leaves the tree with no rows.
            _originalData = new List<Gcregion>();
            _qjzCompareList = new List<Gcregion>();
            BandGrid(tlAuditItem, null);
        }

        /// <summary>
        /// 2017 版及以后的定额：按本工程的分部分项设置审核明细的计算基础；本程序的工程没有这类云端数据，不加载
        /// </summary>
        private void LoadFzdGfxmGs()
        {
            // Only resets _expandLevel to 0; no request is made.
            _expandLevel = 0;
        }

        /// <summary>
        /// 逐个节点(连同子节点)设置标准工程量；withRule 时一并设置审核条例与地方类型
        /// </summary>
        private void SetNumForAllNodes(List<Gcregion> nodes, object num, bool withRule = false, object shty = null, object dftype = null)
        {
            // Writes the same values to every node, depth-first, at all levels; a null children
            // list ends that branch. For example, num "12.5" reaches every descendant.
            if (nodes == null)
            {
                return;
            }
            foreach (var node in nodes)
            {
                node.num = Convert.ToString(num);
                if (withRule)
                {
                    node.shty = Convert.ToString(shty);
                    node.dftype = Convert.ToString(dftype);
                }
                SetNumForAllNodes(node.children, num, withRule, shty, dftype);
            }
        }

        private void ShowMessage(string message)
        {
            MessageBox.Show(message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 智审列表是否去掉结果为空的节点(配置项 isSmartReviewFilterEmptyNode 为 "1" 或 "true")
        /// </summary>
        private bool IsSmartReviewFilterEmptyNode()
        {
            // For example, "1", "true" and "TRUE" turn pruning on, while null, "0" and "yes" leave
            // it off.
            string value = HyConfigHelper.GetValue("isSmartReviewFilterEmptyNode");
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 逐层让各节点的 parent 指向其上级节点(顶层为 null)
        /// </summary>
        private void SetupParentReferences(List<Gcregion> nodes, Gcregion parent = null)
        {
            // Top-level nodes get a null parent, and each deeper node points at the node whose
            // children list holds it. This is needed after filtering, because copies keep the
            // parent of the node they were copied from.
            if (nodes == null)
            {
                return;
            }
            foreach (var node in nodes)
            {
                node.parent = parent;
                SetupParentReferences(node.children, node);
            }
        }

        /// <summary>
        /// 节点有结果(非空、非 "0"、非 "─")
        /// </summary>
        private bool HasValidResult(Gcregion node)
        {
            // Only null, "", "0" and "─" count as no result, so "0.0" and " " count as results
            // here.
            return !(string.IsNullOrEmpty(node.result) || node.result == "0" || node.result == "─");
        }

        /// <summary>
        /// 把节点及其全部下级节点加入 list
        /// </summary>
        private void AddNode(Gcregion node, List<Gcregion> list)
        {
            // Pre-order: the node is added before any of its descendants.
            list.Add(node);
            if (node.children != null)
            {
                foreach (var child in node.children)
                {
                    AddNode(child, list);
                }
            }
        }

        /// <summary>
        /// 结果是异常值：有结果(非空、非 "0"、非 "─")且不在正常范围内
        /// </summary>
        private bool IsAbnormalCode(string result)
        {
            // Uses the same empty markers as HasValidResult. For example, "5" is abnormal and
            // "0~3" is not.
            if (string.IsNullOrEmpty(result) || result == "0" || result == "─")
            {
                return false;
            }
            return !IsNormalResult(result);
        }

        /// <summary>
        /// Columns are registered in the order ResultBandGrid indexes them and grouped into bands
        /// for the headers, and both trees are read-only. Because docking follows the reverse of
        /// add order, pnlMxItem (200 px) takes the bottom first, splitter1 sits above it, and
        /// panel2 with tlAuditItem fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeListColumn29 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colBM = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDW = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColumnFbfxHj = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColumnDjcsHj = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colHsDj = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colHsHj = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colQtf = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn19 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn20 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colXMTZ = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn13 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colTzxs = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn31 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn14 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn15 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn16 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn17 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn18 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bandName = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.bandDw = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand1 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand3 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand4 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand5 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.量指标结果 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.价指标结果 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand6 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.treeListBand7 = new DevExpress.XtraTreeList.Columns.TreeListBand();
            this.tlAuditItem = new RaldaZa.UIControl.cxTreeListPlus();
            this.tlGsItems = new RaldaZa.UIControl.cxTreeList();
            this.splitter1 = new RaldaZa.UIControl.cxSplitter();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemPopupContainerEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemPopupContainerEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemComboBox4 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlMxItem = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // tlAuditItem: the audit items, one column for each of their values
            //
            this.treeListColumn29.Caption = "序号";
            this.treeListColumn29.FieldName = "xuhao";
            this.treeListColumn29.Name = "treeListColumn29";
            this.treeListColumn29.Visible = true;
            this.treeListColumn29.VisibleIndex = 0;
            this.colBM.Caption = "编码";
            this.colBM.FieldName = "encoding";
            this.colBM.Name = "colBM";
            this.colBM.Visible = true;
            this.colBM.VisibleIndex = 1;
            this.treeListColumn2.Caption = "名称";
            this.treeListColumn2.FieldName = "name";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 2;
            this.treeListColumn4.Caption = "类型";
            this.treeListColumn4.FieldName = "listType";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 3;
            this.colDW.Caption = "单位";
            this.colDW.FieldName = "Dw";
            this.colDW.Name = "colDW";
            this.colDW.Visible = true;
            this.colDW.VisibleIndex = 4;
            this.treeListColumn5.Caption = "标准工程量";
            this.treeListColumn5.FieldName = "num";
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 5;
            this.treeListColumn6.Caption = "最小值";
            this.treeListColumn6.FieldName = "zzmin";
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 6;
            this.tlColumnFbfxHj.Caption = "最大值";
            this.tlColumnFbfxHj.FieldName = "zzmax";
            this.tlColumnFbfxHj.Name = "tlColumnFbfxHj";
            this.tlColumnFbfxHj.Visible = true;
            this.tlColumnFbfxHj.VisibleIndex = 7;
            this.tlColumnDjcsHj.Caption = "指标范围";
            this.tlColumnDjcsHj.FieldName = "zzrange";
            this.tlColumnDjcsHj.Name = "tlColumnDjcsHj";
            this.tlColumnDjcsHj.Visible = true;
            this.tlColumnDjcsHj.VisibleIndex = 8;
            this.treeListColumn7.Caption = "审核结果";
            this.treeListColumn7.FieldName = "result";
            this.treeListColumn7.Name = "treeListColumn7";
            this.treeListColumn7.Visible = true;
            this.treeListColumn7.VisibleIndex = 9;
            this.colHsDj.Caption = "原审核结果";
            this.colHsDj.FieldName = "oldResult";
            this.colHsDj.Name = "colHsDj";
            this.colHsDj.Visible = true;
            this.colHsDj.VisibleIndex = 10;
            this.colHsHj.Caption = "有效性";
            this.colHsHj.FieldName = "validity";
            this.colHsHj.Name = "colHsHj";
            this.colHsHj.Visible = true;
            this.colHsHj.VisibleIndex = 11;
            this.colQtf.Caption = "影响";
            this.colQtf.FieldName = "effect";
            this.colQtf.Name = "colQtf";
            this.colQtf.Visible = true;
            this.colQtf.VisibleIndex = 12;
            this.treeListColumn8.Caption = "平均值";
            this.treeListColumn8.FieldName = "favg";
            this.treeListColumn8.Name = "treeListColumn8";
            this.treeListColumn8.Visible = true;
            this.treeListColumn8.VisibleIndex = 13;
            this.treeListColumn19.Caption = "量指标";
            this.treeListColumn19.FieldName = "LResult";
            this.treeListColumn19.Name = "treeListColumn19";
            this.treeListColumn19.Visible = true;
            this.treeListColumn19.VisibleIndex = 14;
            this.treeListColumn20.Caption = "价指标";
            this.treeListColumn20.FieldName = "JResult";
            this.treeListColumn20.Name = "treeListColumn20";
            this.treeListColumn20.Visible = true;
            this.treeListColumn20.VisibleIndex = 15;
            this.treeListColumn9.Caption = "计划工时";
            this.treeListColumn9.FieldName = "jhgs";
            this.treeListColumn9.Name = "treeListColumn9";
            this.treeListColumn9.Visible = true;
            this.treeListColumn9.VisibleIndex = 16;
            this.colXMTZ.Caption = "计划工程量";
            this.colXMTZ.FieldName = "jhgcl";
            this.colXMTZ.Name = "colXMTZ";
            this.colXMTZ.Visible = true;
            this.colXMTZ.VisibleIndex = 17;
            this.treeListColumn11.Caption = "行业用途";
            this.treeListColumn11.FieldName = "hyyt";
            this.treeListColumn11.Name = "treeListColumn11";
            this.treeListColumn11.Visible = true;
            this.treeListColumn11.VisibleIndex = 18;
            this.treeListColumn12.Caption = "分部";
            this.treeListColumn12.FieldName = "fb";
            this.treeListColumn12.Name = "treeListColumn12";
            this.treeListColumn12.Visible = true;
            this.treeListColumn12.VisibleIndex = 19;
            this.treeListColumn13.Caption = "耗时";
            this.treeListColumn13.FieldName = "timeSpent";
            this.treeListColumn13.Name = "treeListColumn13";
            this.treeListColumn13.Visible = true;
            this.treeListColumn13.VisibleIndex = 20;
            this.colTzxs.Caption = "选中";
            this.colTzxs.FieldName = "selected";
            this.colTzxs.Name = "colTzxs";
            this.colTzxs.Visible = true;
            this.colTzxs.VisibleIndex = 21;
            this.bandName.Caption = "名称";
            this.bandName.Name = "bandName";
            this.bandName.Columns.Add(this.treeListColumn29);
            this.bandName.Columns.Add(this.colBM);
            this.bandName.Columns.Add(this.treeListColumn2);
            this.bandDw.Caption = "单位";
            this.bandDw.Name = "bandDw";
            this.bandDw.Columns.Add(this.treeListColumn4);
            this.bandDw.Columns.Add(this.colDW);
            this.treeListBand1.Caption = "标准工程量";
            this.treeListBand1.Name = "treeListBand1";
            this.treeListBand1.Columns.Add(this.treeListColumn5);
            this.treeListBand2.Caption = "指标范围";
            this.treeListBand2.Name = "treeListBand2";
            this.treeListBand2.Columns.Add(this.treeListColumn6);
            this.treeListBand2.Columns.Add(this.tlColumnFbfxHj);
            this.treeListBand2.Columns.Add(this.tlColumnDjcsHj);
            this.treeListBand3.Caption = "审核结果";
            this.treeListBand3.Name = "treeListBand3";
            this.treeListBand3.Columns.Add(this.treeListColumn7);
            this.treeListBand3.Columns.Add(this.colHsDj);
            this.treeListBand4.Caption = "有效性";
            this.treeListBand4.Name = "treeListBand4";
            this.treeListBand4.Columns.Add(this.colHsHj);
            this.treeListBand4.Columns.Add(this.colQtf);
            this.treeListBand5.Caption = "平均值";
            this.treeListBand5.Name = "treeListBand5";
            this.treeListBand5.Columns.Add(this.treeListColumn8);
            this.量指标结果.Caption = "量指标结果";
            this.量指标结果.Name = "量指标结果";
            this.量指标结果.Columns.Add(this.treeListColumn19);
            this.价指标结果.Caption = "价指标结果";
            this.价指标结果.Name = "价指标结果";
            this.价指标结果.Columns.Add(this.treeListColumn20);
            this.treeListBand6.Caption = "计划";
            this.treeListBand6.Name = "treeListBand6";
            this.treeListBand6.Columns.Add(this.treeListColumn9);
            this.treeListBand6.Columns.Add(this.colXMTZ);
            this.treeListBand6.Columns.Add(this.treeListColumn11);
            this.treeListBand7.Caption = "其他";
            this.treeListBand7.Name = "treeListBand7";
            this.treeListBand7.Columns.Add(this.treeListColumn12);
            this.treeListBand7.Columns.Add(this.treeListColumn13);
            this.treeListBand7.Columns.Add(this.colTzxs);
            this.tlAuditItem.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.bandName, this.bandDw, this.treeListBand1, this.treeListBand2, this.treeListBand3, this.treeListBand4, this.treeListBand5, this.量指标结果, this.价指标结果, this.treeListBand6, this.treeListBand7});
            this.tlAuditItem.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn29, this.colBM, this.treeListColumn2, this.treeListColumn4, this.colDW, this.treeListColumn5, this.treeListColumn6, this.tlColumnFbfxHj, this.tlColumnDjcsHj, this.treeListColumn7, this.colHsDj, this.colHsHj, this.colQtf, this.treeListColumn8, this.treeListColumn19, this.treeListColumn20, this.treeListColumn9, this.colXMTZ, this.treeListColumn11, this.treeListColumn12, this.treeListColumn13, this.colTzxs});
            this.tlAuditItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1, this.repositoryItemCheckEdit1, this.repositoryItemComboBox2, this.repositoryItemMemoEdit1, this.repositoryItemComboBox3, this.repositoryItemTextEdit2, this.repositoryItemComboBox1});
            this.tlAuditItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlAuditItem.Name = "tlAuditItem";
            this.tlAuditItem.OptionsBehavior.Editable = false;
            this.tlAuditItem.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.tlAuditItem_NodeCellStyle);
            this.tlAuditItem.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlAuditItem_FocusedNodeChanged);
            //
            // tlGsItems: the details of the focused item
            //
            this.treeListColumn31.Caption = "编号";
            this.treeListColumn31.FieldName = "Code";
            this.treeListColumn31.Name = "treeListColumn31";
            this.treeListColumn31.Visible = true;
            this.treeListColumn31.VisibleIndex = 0;
            this.treeListColumn10.Caption = "名称";
            this.treeListColumn10.FieldName = "Name";
            this.treeListColumn10.Name = "treeListColumn10";
            this.treeListColumn10.Visible = true;
            this.treeListColumn10.VisibleIndex = 1;
            this.treeListColumn14.Caption = "单位";
            this.treeListColumn14.FieldName = "Dw";
            this.treeListColumn14.Name = "treeListColumn14";
            this.treeListColumn14.Visible = true;
            this.treeListColumn14.VisibleIndex = 2;
            this.treeListColumn15.Caption = "数量";
            this.treeListColumn15.FieldName = "Sl";
            this.treeListColumn15.Name = "treeListColumn15";
            this.treeListColumn15.Visible = true;
            this.treeListColumn15.VisibleIndex = 3;
            this.treeListColumn16.Caption = "单价";
            this.treeListColumn16.FieldName = "Dj";
            this.treeListColumn16.Name = "treeListColumn16";
            this.treeListColumn16.Visible = true;
            this.treeListColumn16.VisibleIndex = 4;
            this.treeListColumn17.Caption = "合价";
            this.treeListColumn17.FieldName = "Hj";
            this.treeListColumn17.Name = "treeListColumn17";
            this.treeListColumn17.Visible = true;
            this.treeListColumn17.VisibleIndex = 5;
            this.treeListColumn18.Caption = "类别";
            this.treeListColumn18.FieldName = "Lb";
            this.treeListColumn18.Name = "treeListColumn18";
            this.treeListColumn18.Visible = true;
            this.treeListColumn18.VisibleIndex = 6;
            this.tlGsItems.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn31, this.treeListColumn10, this.treeListColumn14, this.treeListColumn15, this.treeListColumn16, this.treeListColumn17, this.treeListColumn18});
            this.tlGsItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPopupContainerEdit3, this.repositoryItemPopupContainerEdit4, this.repositoryItemCheckEdit2, this.repositoryItemComboBox4});
            this.tlGsItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlGsItems.Name = "tlGsItems";
            this.tlGsItems.OptionsBehavior.Editable = false;
            this.tlGsItems.DoubleClick += new System.EventHandler(this.tlGsItems_DoubleClick);
            //
            // panels
            //
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.Text = "审核明细";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Height = 24;
            this.pnlHeader.Name = "pnlHeader";
            this.panel3.Controls.Add(this.tlGsItems);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            this.pnlMxItem.Controls.Add(this.panel3);
            this.pnlMxItem.Controls.Add(this.pnlHeader);
            this.pnlMxItem.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMxItem.Height = 200;
            this.pnlMxItem.Name = "pnlMxItem";
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Name = "splitter1";
            this.panel2.Controls.Add(this.tlAuditItem);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.pnlMxItem);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            //
            // SmartAuditControl
            //
            this.Controls.Add(this.panel1);
            this.Name = "SmartAuditControl";
            this.Size = new System.Drawing.Size(900, 560);
            this.ResumeLayout(false);
        }
    }
}
