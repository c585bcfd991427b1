/*
 * Two static methods take the price-file item picked in a XxjFilesControl popup box. If the
 * per-user config does not mark it as downloaded, they request its file through
 * FileTransferService by Ident, then return the item.
 */
using RaldaZa.QD2013.计价依据.类;
using RaldaZa.QD2013.QdViewShare;

namespace RaldaZa.QD2013.计价依据
{
    public class XxjDownLoadHelper
    {
        public static JgwjItem DownLoadXxj(XxjFilesControl xxjFilesControl)
        {
            var item = xxjFilesControl.popXxjTxtBox.SelectedItem as JgwjItem;

            // Returns an empty item instead of null, so callers need no null check.
            if (null == item)
                return new JgwjItem();

            if (!PersonalConfig.Instance.FileInfo.DownLoad[item.Ident].IsDownLoaded)
            {
                FileTransferService.Receive(item.Ident);
            }

            return item;
        }
        public static JgwjItem DownLoadJxtb(XxjFilesControl xxjFilesControl)
        {
            var item = xxjFilesControl.popJxtbTxtBox.SelectedItem as JgwjItem;

            // Falls back to EditValue when no list item is selected in the Jxtb box.
            if (null == item)
                item = xxjFilesControl.popJxtbTxtBox.EditValue as JgwjItem;

            if (null == item)
                return new JgwjItem();

            if (!PersonalConfig.Instance.FileInfo.DownLoad[item.Ident].IsDownLoaded)
            {
                FileTransferService.Receive(item.Ident);
            }
            return item;
        }
    }
}
