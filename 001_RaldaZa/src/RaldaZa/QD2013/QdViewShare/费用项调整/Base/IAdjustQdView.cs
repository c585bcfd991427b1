/*
 * Collapse and expand commands on the comparison tree, either for all levels or for one named
 * level each.
 */
namespace RaldaZa.QD2013.QdViewShare.费用项调整.Base
{
    /// <summary>
    /// 费用项调整中清单对比视图的展开/折叠命令（菜单项 Tag 为 FcConstants.MenuAction_* 时由 BindActionsHelper 调用）。
    /// </summary>
    public interface IAdjustQdView
    {
        void SQW_CollapseAll();

        void SQW_CollapseQDLevel();

        void SQW_CollapseSBXMLevel();

        void SQW_CollapseDWGCLevel();

        void SQW_ExpandAll();

        void SQW_ExpandQDLevel();

        void SQW_ExpandDXGCLevel();

        void SQW_ExpandDWGCLevel();
    }
}
