using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using RaldaZa.QD2013.Model;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.WorkSpace.输入设置
{
    /// <summary>
    /// Builds the setting trees of the project-properties window (工程属性窗体): gives the tree its
    /// columns and hands back the rows of a PropertySettingsModel for AddRootNode.
    /// </summary>
    public class ProjectPlanTreeManageHelper
    {
        protected readonly TreeList _treeList;

        public ProjectPlanTreeManageHelper(TreeList treeList)
        {
            _treeList = treeList;
        }

        /// <summary>
        /// The unified fee rows (统一设置); none without a model.
        /// </summary>
        public IList CreateUnifiedFeeItemTree(PropertySettingsModel model)
        {
            AddColumns();
            return model == null ? new List<PropertySettingsModel.UnifiedFeeType>() : model.UnifiedSetting;
        }

        /// <summary>
        /// The unit rows (单位设置); none without a model.
        /// </summary>
        public virtual IList CreateUnitItemTree(PropertySettingsModel model)
        {
            AddColumns();
            return model == null ? new List<PropertySettingsModel.UnifiedFeeType>() : model.UnitSetting;
        }

        /// <summary>
        /// The name column (editable) and the row's setting column (hidden).
        /// </summary>
        protected void AddColumns()
        {
            var tree = _treeList as cxTreeList;
            if (tree == null || tree.Columns[CxTreeListColumnConst.CostItemType] != null)
                return;
            tree.AddColumn("名称", "Name", 200, false, true);
            tree.AddColumn("", CxTreeListColumnConst.CostItemType, 0, true);
        }
    }

    /// <summary>
    /// The bid (标) setting tree: the unit rows, as the plain tree builds them.
    /// </summary>
    public class ProjectPlanTreeManageBhHelper : ProjectPlanTreeManageHelper
    {
        public ProjectPlanTreeManageBhHelper(TreeList treeList)
            : base(treeList)
        {
        }
    }
}
