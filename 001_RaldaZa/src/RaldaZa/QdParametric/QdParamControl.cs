/*
 * Hosts the ration guide tree and the option check boxes, and passes the guide's activity out as
 * its own events. Init must run first, because it hands one QdParamManager to both this control
 * and the guide, and the guide's refresh and this control's RationUsed handler both call into it.
 * Callers drive the guide through OnQdChanged, RefreshView and UpdateData. They read results back
 * through Items and the four check-box properties. Picking a component in the tree records it on
 * the manager, moves the guide's focus on, and then raises ComponentsApplied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;


namespace RaldaZa.QdParametric
{
    /// <summary>
    /// 定额辅助控件
    /// </summary>
    public partial class QdParamControl : UserControl
    {
        #region 属性、字段及构造函数

        /// <summary>
        /// 当定额推荐项目选择项发生改变时触发
        /// </summary>
        public event SelectedRationChangedEventHandler SelectedRationChanged;
        /// <summary>
        /// 当选择机构执行推荐方案时应用时触发（同时会触发RationUsed）
        /// </summary>
        public event ComponentsAppliedEventHandler ComponentsApplied;
        /// <summary>
        /// 当完成“清单介绍工作内容”Analyse方法时触发
        /// </summary>
        public event ComponentsAnalyzedEventHandler ComponentsAnalyzed;
        /// <summary>
        /// 当单击“自动使用推荐工程量”或“自动换算系数”时触发
        /// </summary>
        public event OptionsChangedEventHandler OptionsChanged;
        /// <summary>
        /// 当单击“批量”按钮时触发
        /// </summary>
        public event BatchClickedEventHandler BatchClicked;

        /// <summary>
        /// 定额助手管理器
        /// </summary>
        private QdParamManager Manager { get; set; }

        public QdParamControl()
        {
            InitializeComponent();
        }
        #endregion

        #region 公共属性
        /// <summary>
        /// 是否启用推荐的定额工程量
        /// </summary>
        public bool UseRecommendGclXs
        {
            // Starts checked, as set in the designer. OptionsChanged is the signal that this value
            // may have changed.
            get { return cbUseRecommendGclXs.Checked; }
        }

        /// <summary>
        /// 是否自动计算目标定额换算工程量
        /// </summary>
        public bool UseXmtzHs
        {
            // Starts unchecked. ckbXmtzHsCheckState can clear it from outside.
            get { return cbUseXmtzHs.Checked; }
        }
        /// <summary>
        /// 是否跳过已处理的清单定额对
        /// </summary>
        public bool SkipExisting
        {
            get { return cbSkipExisting.Checked; }
        }

        /// <summary>
        /// 应用后是否自动移动
        /// </summary>
        public bool AutoNext
        {
            get { return cbAutoNext.Checked; }
        }

        /// <summary>
        /// 检查是否（每次应用）把当前数据返回出去。
        /// </summary>
        public IEnumerable<WorkContentItemModel> Items
        {
            // Returns the guide's own list, not a copy, so each rebuild of the guide is seen here.
            // btnBatch_Click hands out a ToList copy instead.
            get { return this.rationGuideControl1.Items; }
        }
        #endregion


        #region 事件

        #region 公有方法
        /// <summary>
        /// 初始化控件中的各项参数。
        /// </summary>
        public void Init(QdParamManager manager)
        {
            // The same manager must reach the guide, because the guide's RefreshView calls
            // GetRecommendItems on it.
            this.Manager = manager;
            this.rationGuideControl1.Manager = manager;
        }

        /// <summary>
        /// 当定额发生发生改变时切换控件状态和推荐的定额信息。
        /// </summary>
        public List<WorkContentItemModel> OnQdChanged()
        {
            // Rebuilds the guide's items for the current bill item with restore passed as false.
            // It returns a new list, which the caller keeps after later refreshes clear and refill
            // the guide's list.
            this.rationGuideControl1.RefreshView(false);
            return this.rationGuideControl1.Items.ToList();
        }

        //更改主界面上对应项的信息。
        public void UpdateData(IEnumerable<WorkContentItemModel> data)
        {
            // The guide's overload walks data with foreach, so a null would throw there; it is
            // ignored here instead.
            if (data == null)
                return;

            this.rationGuideControl1.UpdateData(data);
        }

        /// <summary>
        /// 刷新数据。
        /// </summary>
        /// <param name="restore">是否刷新清单项的定额使用方式统计信息</param>
        public void RefreshView(bool restore)
        {
            this.rationGuideControl1.RefreshView(restore);
        }
        #endregion

        #region 消息触发方法

        //当清单项的定额使用方式发生改变时触发（分发当前已配置定额）
        private void RationGuideControl1_RationUsed(RationUsedEventArgs e)
        {
            // The guide raises RationUsed with null when the edited or double-clicked node is not
            // at level 1 or no component matches. In that case nothing is recorded.
            if (e.Component == null)
                return;
            // The manager records the choice before GoNext moves focus. GoNext raises
            // SelectedRationChanged, which this control forwards, so listeners see the next item
            // selected before ComponentsApplied arrives with the chosen component's Id as a
            // string.
            this.Manager.SetRecommendedQd(e.Component);
            this.rationGuideControl1.GoNext();
            OnComponentsApplied(new ComponentsAppliedEventArgs() { Qd_Id = e.Component.Id.ToString() });
        }

        //单击应用按钮时触发
        private void btnApply_Click(object sender, EventArgs e)
        {
            this.Apply();
        }

        //当选中的定额发现哦改变时触发
        private void OnSelectedRationChanged(SelectedRationChangedEventArgs e)
        {
            // Handlers of this event take only the args, while the other events here also receive
            // this control as sender.
            if (this.SelectedRationChanged != null)
                this.SelectedRationChanged(e);
        }

        private void RationGuideControl1_SelectedRationChanged(SelectedRationChangedEventArgs e)
        {
            OnSelectedRationChanged(e);
        }

        //触发应用完成事件
        private void OnComponentsApplied(ComponentsAppliedEventArgs e)
        {
            if (this.ComponentsApplied != null)
                this.ComponentsApplied(this, e);
        }

        //触发完成“清单介绍工作内容”文本分析事件
        private void OnComponentsAnalyzed(ComponentsAnalyzedEventArgs e)
        {
            if (this.ComponentsAnalyzed != null)
                this.ComponentsAnalyzed(this, e);
        }



        //触发“清单工程量选项”、“换算系数选项”发生改变事件
        private void OnOptionsChanged(OptionsChangedEventArgs e)
        {
            if (this.OptionsChanged != null)
                this.OptionsChanged(this, e);
        }


        #endregion

        #region 事件处理方法

        /// <summary>
        /// 当单击应用按钮时，应用当前推荐选项
        /// </summary>
        public void Apply()
        {
            // Unlike the tree pick path, no Qd_Id is set and the manager is not told of any
            // component.
            OnComponentsApplied(new ComponentsAppliedEventArgs() { });
        }

        //当“推荐的定额工程量”勾选项发生改变时触发
        private void cbUseRecommendGclXs_CheckedChanged(object sender, EventArgs e)
        {
            // The args carry no values, so handlers learn the new state from UseRecommendGclXs and
            // UseXmtzHs.
            this.OnOptionsChanged(new OptionsChangedEventArgs());
        }

        //“自动进行定额换算系数”勾选项发生改变时触发
        private void cbUseXmtzHs_CheckedChanged(object sender, EventArgs e)
        {
            this.OnOptionsChanged(new OptionsChangedEventArgs());
        }

        public void ckbXmtzHsCheckState()
        {
            // CheckedChanged, and with it OptionsChanged, fires only if this actually changes the
            // state, that is, only when the box was checked.
            cbUseXmtzHs.Checked = false;
        }

        //选中上一个清单工作内容
        private void btnPrev_Click(object sender, EventArgs e)
        {
            this.rationGuideControl1.GoNext();
        }

        //选中下一个清单工作内容
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Focus goes to the first child of the next visible node. When there is none, nothing
            // happens.
            this.rationGuideControl1.GoNext();
        }

        //批量替换定额的项目特征
        private void btnBatch_Click(object sender, EventArgs e)
        {
            // ToList gives listeners their own list of the same item objects, so replacing entries
            // does not touch the guide's list. Results come back through UpdateData.
            this.OnBatchClicked(new BatchClickedEventArgs() { Items = this.Items.ToList() });
        }

        //触发批量操作事件
        private void OnBatchClicked(BatchClickedEventArgs e)
        {
            if (this.BatchClicked != null)
                this.BatchClicked(this, e);
        }
        #endregion

        #endregion
    }
}
