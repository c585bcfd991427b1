/*
 * Registers a navigation-folder expansion: GetName fills in group, display name, module, product
 * style, display state, size and note before returning the base name, and GenerateControl returns
 * a shown, fill-docked GclMemberNavigationForm.
 */
namespace RaldaZa.QD2013.清单定额导航.企业数据
{
    using System.Windows.Forms;

    public class 企业数据 : XmViewExpansion
    {
        public override string GetName()
        {
            this.分组 = "我的定额";
            this.显示名 = "企业数据";
            this.功能模块 = "导航夹";
            this.软件形态 = ProductStyleType.流域版;
            this.显示方式 = FormDisplayState.收缩;
            this.控件大小 = FormSizeType.单根性质文件;
            this.注释 = "【企业数据处理】，用来显示企业数据关系数据";
            return base.GetName();
        }

        public override Control GenerateControl()
        {
            GclMemberNavigationForm form = new GclMemberNavigationForm();
            form.Dock = DockStyle.Fill;
            form.Show();
            return form;
        }
    }
}
