/*
 * Carries a SelectRationFrm's settings and surroundings for the views it makes. The constructor
 * gives the pack to a new AppDocFormManager, and CreateViewForm gives it to each
 * NavigationViewForm, so both share one Owner and one set of settings. SetHostedDataProcess stores
 * a processor and its refresh action as a pair, and a change of data catalog is passed back to the
 * owner as a refresh.
 */
using System;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 定额选择视图的设置与环境：调用方式、数字列宽、当前工程、执行命令的视图方式、宿主的处理与刷新
    /// </summary>
    public class ConfigInfoPack
    {
        public ConfigInfoPack(SelectRationFrm owner)
        {
            this.Owner = owner;
            // Owner is set first, so it is already on the pack when the manager is built from it.
            this.AppDocFormManager = new AppDocFormManager(this);
        }

        public SelectRationFrm Owner { get; private set; }

        public InvokeDataActionKind InvokeDataActionKind { get; set; }

        /// <summary>
        /// 数字列的宽度；查找框的宽与位置按它算
        /// </summary>
        public int PrecisionWidth { get; set; } = 100;

        public AppDocFormManager AppDocFormManager { get; private set; }

        /// <summary>
        /// 视图的工程（没有时为当前打开的工程）中套用了定额的项目
        /// </summary>
        public DekwDocument ActiveDocument
        {
            // Builds a new wrapper on every read. When the owner has no document, it uses
            // DekwDocument.ActiveProject.
            get { return new DekwDocument(this.Owner.Document ?? DekwDocument.ActiveProject); }
        }

        /// <summary>
        /// 视图最近一次 "Select" 命令取到的数据
        /// </summary>
        public object SelectedData { get; set; }

        public ViewDataProcessor HostedProcessor { get; private set; }

        public Action HostedRefresh { get; private set; }

        public NavigationViewForm CreateViewForm(ViewDataProcessor processor, ExecuteScene scene)
        {
            // Each call gives a new form, and every such form shares this pack.
            return new NavigationViewForm(this, processor, scene);
        }

        /// <summary>
        /// 记下交给宿主的处理方式及处理后的刷新
        /// </summary>
        public void SetHostedDataProcess(ViewDataProcessor processor, Action refresh)
        {
            // The processor and its refresh are replaced together, so they stay a matched pair.
            this.HostedProcessor = processor;
            this.HostedRefresh = refresh;
        }

        /// <summary>
        /// 数据目录变了：视图重新显示数据
        /// </summary>
        public void RefreshDataCatalogInfo(RationData data)
        {
            // Fires the owner's refresh with EventArgs.Empty, whatever catalog data is passed in.
            this.Owner.FireViewRefreshData(EventArgs.Empty);
        }
        /// <summary>
        /// 定额数量保留的小数位数
        /// </summary>
        public decimal EvtGetDw { get; set; } = 3m;
    }
}
