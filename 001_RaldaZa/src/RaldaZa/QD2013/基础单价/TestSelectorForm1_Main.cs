/*
 * Fills the form's selection control with the form's own project path plus a sample project file,
 * expands every node, and picks the selection mode.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.基础单价 {
    partial class TestSelectorForm1 {
        void InitializeCustomize() {
            var paths = new List<string>
                { XmPath, @"示例工程\2013算量接口提取工程量-含价.gczxm" };

            xmSelectionControl1.XmPaths = paths;
            xmSelectionControl1.IsAllExpanded = true;

            // The list above always holds two entries, even when XmPath is null, so this takes the
            // Selected branch.
            if (paths.Count > 1)
                xmSelectionControl1.选择之 = XmSelectionType.Selected;
            else
                xmSelectionControl1.选择之 = XmSelectionType.Current;
        }
    }
}
