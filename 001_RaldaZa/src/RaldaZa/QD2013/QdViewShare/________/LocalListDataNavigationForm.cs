using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using RaldaZa.QD2013.BaseNavigation;
using RaldaZa.Framework.Core;

namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据
{
    public partial class LocalListDataNavigationForm : BaseNavigationViewFrom ,ILocalListDataSearch
    {

        /// <summary>
        /// Carries the invoke parameters along with the base invoke data.
        /// </summary>
        public class ListDataInvokeDataObj : InvokeDataObj
        {
            public InovkeDataParams Param = null; 
        }


        private SearchByLocalListDataForm _view = null;

        public LocalListDataNavigationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OnAction must run first. Until then _view is null and this call throws
        /// NullReferenceException.
        /// </summary>
        public void Search(ListDataSearchParam param)
        {
            _view.ExecSearch(param);
        }


        private void OnAction(IXmInfo xminfo, InovkeDataParams param)
        {
            // A new search view is built from the invoke's config and execute delegate and placed
            // in viewControl1.
            _view = new SearchByLocalListDataForm(param.Config, param.ExecuteDelegate);
            _view.AddPageToViewControl(this.viewControl1);


            // Selection is unlocked only while the list is filled and the first entry picked, then
            // it is locked again.
            this.LocalComboBox.isSelectEnable = true;
            this.LocalComboBox.initxmlist(xminfo, null);
            this.LocalComboBox.needDefaultData = false; //必须明确，否则下面被这个写入了本地数据
            // The guard keeps an empty list from throwing on SelectedIndex 0.
            if (this.LocalComboBox.Items.Count > 0)
                this.LocalComboBox.SelectedIndex = 0;
            this.LocalComboBox.isSelectEnable = false;
            this.viewControl1.prepShowWinowEvent += _view.PrepShowWindow;
            this.viewControl1.reloadDataEvent += _view.ReloadData;

            this.LocalComboBox.addselectoxrchangeevent = _view.addselectoxrchangeevent;
        }

        public void InvokeDefaultData()
        {
            this.LocalComboBox.isSelectEnable = true;
            // This is set before initxmlist, the opposite order from OnAction, so this fill does
            // load default data.
            this.LocalComboBox.needDefaultData = true;

            this.LocalComboBox.initxmlist();
            this.LocalComboBox.isSelectEnable = false;
        }

        public void OnUnLockDyDeAction()
        {
            this.LocalComboBox.enablerefprj(true);

           
        }
    }
}
