using System;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.QDBusiness.工程历史数据查询;
using RaldaZa.QD2013.WorkSpace.WorkSpaceAction;

namespace RaldaZa.QD2013.QdViewShare.我的本地工程数据
{
    /// <summary>
    /// 本地历史工程的选择列表：列出本地历史文件夹中的工程，换选时告诉查找视图。
    /// </summary>
    public class LocalXmComboBox : ComboBox
    {
        public LocalXmComboBox()
        {
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>While true the list is being filled by code: a change is not handed on.</summary>
        public bool isSelectEnable;

        /// <summary>Fill picks the first project (the default data) when true.</summary>
        public bool needDefaultData;

        /// <summary>Told the chosen project when the user chooses another.</summary>
        public Action<object> addselectoxrchangeevent;

        /// <summary>
        /// Lists the history projects (file names of the local history folder); with needDefaultData the
        /// first is chosen.
        /// </summary>
        public void initxmlist(IXmInfo xminfo = null, object filter = null)
        {
            this.Items.Clear();
            var stock = CommonUtil.DwZyClSbManagerCache.StockCanUse;
            if (stock != null)
            {
                foreach (var file in stock.Items.Select(x => x.Item1).Distinct())
                    this.Items.Add(System.IO.Path.GetFileNameWithoutExtension(file));
            }
            if (needDefaultData && this.Items.Count > 0)
                this.SelectedIndex = 0;
        }

        /// <summary>Lets the user choose another project (or not).</summary>
        public void enablerefprj(bool enable)
        {
            this.Enabled = enable;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!isSelectEnable && addselectoxrchangeevent != null)
                addselectoxrchangeevent(this.SelectedItem);
        }
    }
}
