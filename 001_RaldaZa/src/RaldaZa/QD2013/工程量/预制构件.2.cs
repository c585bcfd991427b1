/*
 * Declares 预制构件 as a view expansion derived from DocumentViewExpansion; the declaration adds no
 * members, so it behaves exactly like its base class.
 */
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.工程量.工具;
using RaldaZa.QD2013.工程量.预制控件;
using RaldaZa.QD2013.配置;
using RaldaZa.TaskPanel;
using RaldaZa.UIControl;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using RaldaZa.QD2013.工作特征;

namespace RaldaZa.QD2013.工程量
{
    public class 预制构件 : DocumentViewExpansion
    {
    }
}
