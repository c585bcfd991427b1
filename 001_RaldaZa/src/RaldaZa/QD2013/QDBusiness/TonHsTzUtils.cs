/*
 * Adjusts a quota item's labour quantity through one helper shared by the whole process. The
 * helper is built on first use and never reloaded, so a later project change does not switch
 * files. ExecHs finds the item's group and multiplies rgcl by the HsType of each active item.
 */
using RaldaZa.QD2013.Model;
using System.IO;

namespace RaldaZa.QD2013.QDBusiness
{
    public static class TonHsTzUtils
    {
        static TonHsTzHelper _tonHsTzHelper;
        public static TonHsTzHelper TonHsTzHelper
        {
            get
            {
                if(_tonHsTzHelper==null)
                {
                    string path = null;

                    // Same lookup order as the TonHsTzHelper default constructor, but with a null
                    // check on the current project.
                    if (DataUtils.CurProject != null)
                    {
                        path = DataUtils.CurProject.ConfigPath + "\\" + Language.RuntimeText.TextManyElements.GetText("quantities_adjust_config.xml"); ;
                    }
                    if (!File.Exists(path))
                    {
                        path = PathConfig.InstallPath + "\\" + Language.RuntimeText.TextManyElements.GetText("quantities_adjust_config.xml");
                        if (!File.Exists(path))
                        {
                            path = QDGCL.JBJC.BaseInfo.Configuration.ConfigPath + "\\" + Language.RuntimeText.TextManyElements.GetText("quantities_adjust_config.xml");
                        }
                    }
                    _tonHsTzHelper = new TonHsTzHelper(path);
                }
                return _tonHsTzHelper;
            }
        }
        public static TonHsTzGroup GetTonHsTzGroup(string name,string debh,string clbh)
        {
            return TonHsTzHelper.GetMatchedGroup(name, debh, clbh);
        }
        public static bool ExecHs(XmItem deXmItem, HLItem hlItem, string hldata, string hlmc)
        {
            BaseDeHsLog log = new BaseDeHsLog(0, hldata, hlmc, hlItem.rationKey);

            TonHsTzGroup group = GetTonHsTzGroup(hlItem.name,hlItem.rationKey, hlItem.Clbh);
            // Goes ahead only when Xh is below 7, IsExec is set and a group matched. It returns
            // true even if no adjustment item was active.
            bool rt = hlItem.Xh < 7 && hlItem.IsExec &&
                group!=null;
            //修改人工数量
            if (rt)
            {
                foreach(var item in group.TonHsTzItems)
                {
                    if(item._IsExec)
                    {
                        // The multipliers compound. For example, rgcl 2.5 with active HsType 2
                        // then 3 gives 5 and then 15, logged as 5.0000 and 15.0000.
                        hlItem.rgcl *= item.HsType;
                        log.Add(item.Name, hlItem.rgcl.ToString("f4"));
                    }
                }
            }
            if (rt)
            {
                // Only when something was logged is the parent marked modified and an undo step
                // added that restores from the log.
                if (!log.IsEmpty())
                {
                    deXmItem.Memo.IsModify = true;
                    hlItem.Memo.AddMemento(() =>
                    {
                        return log.RestoreMemento();
                    });
                }
            }
            return rt;

        }
    }
}
