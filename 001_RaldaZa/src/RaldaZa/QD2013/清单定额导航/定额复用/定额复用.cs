/*
 * Registers the ration-reuse expansion with its group, display name and note.
 */
namespace RaldaZa.QD2013.清单定额导航.定额复用
{
    using System.Windows.Forms;

    public class 定额复用 : XmViewExpansion
    {
        public override string GetName()
        {
            this.分组 = "我的定额";
            this.显示名 = "定额复用";
            this.软件形态 = ProductStyleType.流域版;
            this.功能模块 = "导航夹";
            this.显示方式 = FormDisplayState.收缩;
            this.控件大小 = FormSizeType.单根性质文件;
            this.注释 = "【清单复用处理】，用来显示复用关系数据";
            return base.GetName();
        }

        public override Control GenerateControl()
        {
            Control control;
            // An empty or null tag gives the bare view from ChildDe_FuYong_Manager with no change
            // handler. Otherwise a DeFyForm is returned, and it builds its view on its first
            // action.
            if (string.IsNullOrEmpty(QdViewMoveInfoExtra.GenerateDefuYongTag()))
            {
                control = (Control) ChildDe_FuYong_Manager.Instance.GenerateView(null);
                control.Dock = DockStyle.Fill;
                control.Show();
            }
            else
            {
                control = new DeFyForm();
                control.Dock = DockStyle.Fill;
                control.Show();
            }
            return control;
        }
    }
}
