using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace RaldaZa.QD2013.QDBusiness
{
    public partial class WjtzXm : IRadioExclusion
    {
        #region 属性
        /// <summary>
        /// 文件ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// The item's code (类别代码), e.g. FORCE_YXCRGBZ, RG, GGJ.
        /// </summary>
        public string Lsdm { get; set; }
        /// <summary>
        /// 文件名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Doc文件
        /// </summary>
        public string DocFile { get; set; }
        /// <summary>
        /// 数据文件
        /// </summary>
        public string DataFile { get; set; }
        /// <summary>
        /// 用于标识文件的适用范围
        /// </summary>
        public string Area { get; set; }
        /// <summary>
        /// 对应的DataFile文件是否存在
        /// </summary>
        public bool ExistDataFile
        {
            get
            {
                // Reads the file system on every access; File.Exists returns false for a null,
                // empty or unreachable path instead of throwing.
                return File.Exists(this.DataFile);
            }
        }
        /// <summary>
        /// 文件序号	
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 是否执行	
        /// </summary>
        public bool IsExec { get; set; }
        /// <summary>
        /// 是否始终检查文件
        /// </summary>
        public bool IsAlwaysCheck { get; set; }
        /// <summary>
        /// 默认执行
        /// 2008版用到个别地方
        /// </summary>
        public bool DefaultExec { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public string Descript { get; set; }
        /// <summary>
        /// 附属文件
        /// </summary>
        public virtual string AssistFile { get; set; }
        /// <summary>
        /// 所属分组
        /// </summary>
        public string Group { get; set; }
        /// <summary>
        /// 所属分组类型
        /// </summary>
        public string GroupType { get; set; }
        /// <summary>
        /// 是否已载入到单位工程文件中
        /// </summary>
        public bool Loaded { get; set; }
        /// <summary>
        /// 行号
        /// </summary>
        public int RowNo { get; set; }
        #region 执行日期和终止日期
        /// <summary>
        ///执行日期
        /// </summary>
        public DateTime PerformDate { get; set; }
        /// <summary>
        ///终止日期
        /// </summary>
        public DateTime? EndDate { get; set; }
        #endregion
        /// <summary>
        /// 所属单位工程文档
        /// </summary>
        public Document Document { get; set; }

        /// <summary>
        /// 是否可见
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// 关联的同步文件
        /// </summary>
        public string SynFile { get; set; }

        /// <summary>
        /// 关联文件同步的定额调整类型 -可选
        /// </summary>
        public string SynRgfId { get; set; }

        /// <summary>
        /// 文件适用范围类型，适配2023版说明文件中的定额单位适用范围
        /// </summary>
        public string RangeType { get; set; }

        /// <summary>
        /// 文件提示
        /// </summary>
        public string Tips { get; set; }

        /// <summary>
        /// 文件适用条件
        /// </summary>
        public string Condition { get;set; }

        /// <summary>
        /// 是否重置安全文明施工费
        /// </summary>
        public bool IsResetAqwmsgf { get; set; }
        public bool IsSaveOtherFee { get; set; }


        /// <summary>
        /// 互斥说明ID
        /// </summary>
        public string MutualID { get; set; }

        /// <summary>
        /// 无附件模式标识
        /// </summary>
        public bool WithoutFileMode { get; set; }

        /// <summary>
        /// 记录互斥说明文件列表
        /// </summary>
        public List<string> FileIdList
        {
            // Loaded on first read only; the flag is set after LoadFileIdList returns, so if that
            // call throws, the next read tries again, while a null result stays cached.
            get
            {
                //延迟加载
                if (!HasLoadFileIdList)
                {
                    this._FileIdList = this.LoadFileIdList();
                    HasLoadFileIdList = true;
                }

                return this._FileIdList;
            }
        }
        /// <summary>
        /// 记录互斥说明文件列表
        /// </summary>
        private List<string> _FileIdList;

        private bool HasLoadFileIdList = false;
        #endregion
        /// <summary>
        /// 同步文件
        /// </summary>
        public virtual void ExecSyncFile()
        {
            // The base version only checks for the data file and logs when it is missing;
            // overrides that call it still have to stop on their own.
            if(this.ExistDataFile != true)
            {
                Logger.Warn($"附属文件不存在数据文件{DataFile}，无法同步数据:");
                return;
            }
        }
        #region 2008版专用
        #region 数据文件逻辑处理
        /// <summary>
        /// 判断数据文件是否载入到这个单位工程
        /// </summary>
        /// <param name="wjtz">文件</param>
        private void JudgeWjtzXm(WjtzXm wjtz, bool IsExec, Document doc)
        {
            // A null file is logged and skipped; the caller gets no error.
            if (wjtz == null)
            {
                Logger.Warn("wjtz为空，判断数据文件是否载入到这个单位工程 wjtz");
                return;
            }
            // Strict matching mode: the first parameter that holds the marker symbol, or is blank
            // or whitespace-only, shows one warning and ends the whole check, so the later checks
            // never run for that call.
            if(Define.MjzOption.RoadTunnelOption.TresbQueDingType.Equals(Element.MjzOptionJson.RoadTunnelOptionQueDingType))
            {
                //以及开启严格匹配，遍历所有分项参数值包含括号（的，或者要处理为空的参数，都弹框处理
                foreach (var xm in doc.Xms)
                {
                    foreach(var jjgd in xm.Jjgd)
                    {
                        var paramVal = jjgd.Xmcs;
                        if (!String.IsNullOrWhiteSpace(paramVal))
                        {
                            if (paramVal.Contains(Define.MjzOption.RoadTunnelOption.TresbQueDingSymbol))
                            {
                                MessageBoxEx.Show($"《{xm.MC}》{paramVal}，包含{Define.MjzOption.RoadTunnelOption.TresbQueDingSymbol},请确定是否需要设置具体参数值之后再进行计算。", "警告");
                                return;
                            }
                        }
                       else
                        {
                            MessageBoxEx.Show($"“{xm.MC}” 《{jjgd.Xmmc}》参数值为空，请确定是否需要设置具体参数值之后再进行计算。", "警告");
                            return;
                        }
                    }
                }
            }
            // A document marked for default execution, while executing, returns here before the
            // safety-fee reset flag is looked at.
            if (IsExec && this.DefaultExec)
            {
                return;
            }
            else if (this.IsResetAqwmsgf)
            {
                return;
            }
            // Tested against the passed-in file's name, not this instance's name.
            if (IsOptionMjz2023Number25(wjtz.Name))
            {
                return;
            }
        }
        /// <summary>
        /// 是否存在2023-增补文件-广东地区新定额25定额五(适用市政单位)-人工单价
        /// </summary>
        /// <returns>true 存在 false 不存在</returns>
        private bool IsOptionMjz2023Number25(string name)
        {
            // Holds only when the config switch has number25 on and the name contains "定额五". A
            // blank switch config gives false. A blank tab-mode config leaves it true. Any tab
            // mode other than the labour-fee caption turns it off.
            var IsEffectiveJsonStr = this.Env.ConfigurationExtend<string>(MjzOption.TxtSwithClss25.FlagName);
            var IsEffectiveNumber25 = false;
            if (!String.IsNullOrWhiteSpace(IsEffectiveJsonStr))
            {
                var IsEffectiveTxztO = JsonConvert.DeserializeObject<MjzOption.TxtSwithClss25>(IsEffectiveJsonStr);
                //检查是解析是否有效
                IsEffectiveNumber25 = IsEffectiveTxztO.number25 && name.Contains("定额五");
                if (IsEffectiveNumber25)
                {
                    var getTabJsonStr = this.Env.ConfigurationExtend<string>(MjzOption.TabModeWhich.FlagName);
                    if (!String.IsNullOrWhiteSpace(getTabJsonStr))
                    {
                        if (getTabJsonStr != MjzOption.TabModeWhichEnum.RenGongFei.DispCaption)
                        {
                            IsEffectiveNumber25 = false;
                        }
                    }
                }
            }
            return IsEffectiveNumber25;
        }
        #endregion
        /// <summary>
        /// 仅仅是读取数据文件
        /// </summary>
        public virtual void LoadDataFile()
        {
        }
        /// <summary>
        /// 执行文件调整
        /// </summary>
        public virtual void DoExecWjtz()
        {

        }
        /// <summary>
        /// 执行文件调整
        /// </summary>
        public virtual void DoExecWjtz(Element element)
        {

        }
        /// <summary>
        /// 执行文件调整
        /// </summary>
        public virtual void DoExecWjtz(bool tempIsExec)
        {

        }
        /// <summary>
        /// 执行文件调整
        /// </summary>
        public virtual void DoExecWjtzOnce()
        {

        }
        /// <summary>
        /// 取消文件调整
        /// </summary>
        public virtual void UndoExecWjtz()
        {

        }
        /// <summary>
        /// 取消文件调整
        /// </summary>
        public virtual void UndoExecWjtz(Element element)
        {

        }
        /// <summary>
        /// 取消文件调整
        /// </summary>
        /// <param name="allowDelete">不允许删除</param>
        public virtual void UndoExecWjtzOnce(bool allowDelete)
        {

        }
        #endregion
        #region 判断文件互斥逻辑
        /// <summary>
        /// 检查文件之间的互斥问题
        /// </summary>
        public void CheckExclusion(bool IsExec)
        {
            Logger.Debug("开始执行 检查文件之间的互斥问题 ;");
            // Files whose Model is "qdtDbl.szx" skip the pairwise mutual check, but the exclude
            // list and condition items are still rebuilt below.
            if (new List<String> { "qdtDbl.szx" }.Contains(this.Model) == false)
            {
                // 局部互斥
                if (!String.IsNullOrWhiteSpace(this.MutualID))
                {
                    // 一级互斥，如果对方已执行的话，则取消自己的执行
                    var ExclusionWjtzXm = this.Document.WjtzXms.FirstOrDefault(x => x != this && x.IsExec && x.MutualID == this.MutualID);
                    // When both are executing, this file is unticked, and the return also skips
                    // rebuilding Document.Excludes and the condition items.
                    if (this.IsExec && ExclusionWjtzXm != null)
                    {
                        MessageBoxEx.Show($"“{this.Name}”与“{ExclusionWjtzXm.Name}”互斥，请先取消选择“{ExclusionWjtzXm.Name}”", "友情提示");
                        this.IsExec = false;
                        return;
                    }
                }
            }

            // The exclude list is rebuilt before the condition items are loaded.
            Document.Excludes = this.CheckExcludeList(Document);
            this.LoadConditionXm(this.Document);
        }
        /// <summary>
        /// 检查文件之间的互斥问题
        /// </summary>
        /// <param name="IsExec">是否执行</param>
        /// <param name="isupdatezzslonly">是否仅更新增值税</param>
        public void CheckExclusion(bool IsExec, bool isupdatezzslonly)
        {
            // Same steps as the single-argument overload.
            Logger.Debug("开始执行 检查文件之间的互斥问题 ;");
            if (new List<String> { "qdtDbl.szx" }.Contains(this.Model) == false)
            {
                // 局部互斥
                if (!String.IsNullOrWhiteSpace(this.MutualID))
                {
                    // 一级互斥，如果对方已执行的话，则取消自己的执行
                    var ExclusionWjtzXm = this.Document.WjtzXms.FirstOrDefault(x => x != this && x.IsExec && x.MutualID == this.MutualID);
                    if (this.IsExec && ExclusionWjtzXm != null)
                    {
                        MessageBoxEx.Show($"“{this.Name}”与“{ExclusionWjtzXm.Name}”互斥，请先取消选择“{ExclusionWjtzXm.Name}”", "友情提示");
                        this.IsExec = false;
                        return;
                    }
                }
            }

            Document.Excludes = this.CheckExcludeList(Document);
            this.LoadConditionXm(this.Document);
        }
        #endregion
        #region 文件互斥列表
        /// <summary>
        /// The environment the file runs in (the program's configuration).
        /// </summary>
        public WjtzEnv Env { get; } = new WjtzEnv();

        /// <summary>
        /// 互斥说明文件列表: the IDs of the other files of the document that share this file's
        /// MutualID; empty without a document or a MutualID.
        /// </summary>
        private List<string> LoadFileIdList()
        {
            if (this.Document == null || string.IsNullOrWhiteSpace(this.MutualID))
                return new List<string>();
            return this.Document.WjtzXms.Where(x => x != this && x.MutualID == this.MutualID).Select(x => x.ID).ToList();
        }

        /// <summary>
        /// The files of the document shut out by another file of their MutualID that is executed.
        /// </summary>
        public List<WjtzXm> CheckExcludeList(Document document)
        {
            return document.WjtzXms.Where(x => !x.IsExec && !string.IsNullOrWhiteSpace(x.MutualID)
                && document.WjtzXms.Any(y => y != x && y.IsExec && y.MutualID == x.MutualID)).ToList();
        }

        /// <summary>
        /// 条件项目: the items of the document whose name contains this file's Condition (none
        /// when the file has no Condition).
        /// </summary>
        public List<XmItem> ConditionXms { get; private set; } = new List<XmItem>();

        /// <summary>
        /// Loads ConditionXms from the document's items.
        /// </summary>
        public void LoadConditionXm(Document document)
        {
            this.ConditionXms = string.IsNullOrWhiteSpace(this.Condition)
                ? new List<XmItem>()
                : document.Xms.Where(x => (x.MC ?? string.Empty).Contains(this.Condition)).ToList();
        }
        #endregion

        #region ctor
        /// <summary>
        /// ctor
        /// </summary>
        public WjtzXm()
        {
            // Only Loaded starts true. Visible, IsExec and the other flags start false, so a new
            // file stays hidden from the list filters until Visible is set.
            this.Loaded = true;
        }
        #endregion

        /// <summary>
        /// 是否可用预 (usable in advance): a rule a project started before 1 Feb 2013 cannot use beforehand.
        /// </summary>
        [JsonIgnore]
        public bool SfKyyJ { get; set; } = true;

        /// <summary>
        /// The project properties the rule applies to; false when it names none.
        /// </summary>
        public bool GetContext(out List<GcProp> context)
        {
            context = new List<GcProp>();
            return false;
        }

        /// <summary>
        /// 费率取定调整: what the adjustment does to a project when the fee-rate adjustment file is
        /// executed (问题分析's file adjustment); null for an adjustment that takes no part in it.
        /// </summary>
        [JsonIgnore]
        public Action<Document> ProcessFileAdjustment { get; set; }

        /// <summary>
        /// The update the file adjustment runs on a project: its processing, after which the
        /// adjustment counts as executed.
        /// </summary>
        [JsonIgnore]
        public Action<Document> UpdateProc
        {
            get
            {
                if (this.ProcessFileAdjustment == null)
                    return null;
                return doc =>
                {
                    this.Document = doc;
                    this.ProcessFileAdjustment(doc);
                    this.IsExec = true;
                };
            }
        }
    }
}
