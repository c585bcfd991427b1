using System.Windows.Forms;

namespace RaldaZa.QD2013
{
    /// <summary>
    /// 视图类型
    /// </summary>
    public enum ViewNotifyState
    {
        /// <summary>
        /// 视图当前项目操作初始化
        /// </summary>
        ViewInit = 0x00,

        /// <summary>
        /// Excel窗口激活
        /// </summary>
        ViewActive = 0x01,

        /// <summary>
        /// Excel窗口非激活
        /// </summary>
        ViewUnActive,

        /// <summary>
        /// 取消激活
        /// </summary>
        ViewUninit,

        /// <summary>
        /// 更新指令操作
        /// </summary>
        UpdateActions,

        /// <summary>
        /// 更新视图数据
        /// </summary>
        UpdateData,

        /// <summary>
        /// 增加或删除修改分部分项窗口大小
        /// </summary>
        BandRationChanged,

        /// <summary>
        /// 强制刷新
        /// </summary>
        ForceRefresh,

        /// <summary>
        /// 保存数据
        /// </summary>
        SaveData,

        /// <summary>
        /// These members take implicit values after SaveData, so inserting a member above them
        /// renumbers them.
        /// </summary>
        ViewLoaded,

        ViewSwitched,

        ViewHidden,

        SizeChanged,

        /// <summary>
        /// 视图数据清空
        /// </summary>
        Clear,

        /// <summary>
        /// 视图重新初始化
        /// </summary>
        ReInit,

        /// <summary>
        /// 视图刷新数据
        /// </summary>
        RefreshData,

        /// <summary>
        /// 工程打开后
        /// </summary>
        Opened,

        /// <summary>
        /// 视图释放前
        /// </summary>
        BeforeDisposed,

        /// <summary>
        /// 刷新视图布局
        /// </summary>
        RefreshViewLayout,

        /// <summary>
        /// 刷新视图命令
        /// </summary>
        RefreshActions,

        /// <summary>
        /// 工作区的文档改变（导航窗格重新读入数据）
        /// </summary>
        文档改变,
    }
}
