/*
 * Registers the 清单指引 expansion, which hosts a new LocalQdZyNavigationForm. CanLoadView allows it
 * only when Config.DbCore.工程数据模式 is off and the ribbon has a "DataNav" tab page.
 */
namespace RaldaZa.QD2013.清单定额导航.我的本地工程数据
{
    using System.Windows.Forms;
    using RaldaZa.QD2013.QDCommon;

    public class 本地工程数据清单指引 : XmViewExpansion, ICanLoadView
    {
        public bool CanLoadView() => 
            (!Config.DbCore.工程数据模式 && (RibbonBusinessHelper.GetTabPage("DataNav") != null));

        public override Control GenerateControl() => 
            new LocalQdZyNavigationForm();

        public override string GetName()
        {
            this.分组 = "项目";
            this.显示名 = "清单指引";
            this.功能模块 = "导航夹";
            this.软件形态 = ProductStyleType.流域版;
            this.显示方式 = FormDisplayState.收缩;
            this.控件大小 = FormSizeType.根性质文件;
            this.注释 = "【节点属性】，用来显示节点说明数据";
            return base.GetName();
        }
    }
}
