using System;

namespace RaldaZa.QD2013.装材汇总
{
    /// <summary>
    /// What the 装材汇总 navigation views share: the page shown, the project's 装材汇总 and the views' settings, and
    /// the event of the active catalog changing.
    /// </summary>
    public static class StaticManager
    {
        public static PageManager PageManage { get; } = new PageManager();

        public static JAProjectInfo JAProject { get; } = new JAProjectInfo();

        public static EventManagerInfo EventManager { get; } = new EventManagerInfo();
    }

    /// <summary>
    /// The page shown: the 装材汇总 page while one is shown, else none.
    /// </summary>
    public class PageManager
    {
        public object CurrentPage
        {
            get { return 装材汇总Form.Shown == null ? null : new 装材汇总Page(装材汇总Form.Shown); }
        }
    }

    /// <summary>
    /// The project's 装材汇总 (its title and id) and the settings the navigation views keep.
    /// </summary>
    public class JAProjectInfo
    {
        public JAField JAZCHZ { get; } = new JAField { FieldTitle = "装材汇总", IID = "ZCHZ" };

        public FormPropertyConfig FormPropertyConfig { get; } = new FormPropertyConfig();
    }

    public class JAField
    {
        public string FieldTitle { get; set; }

        public string IID { get; set; }
    }

    public class EventManagerInfo
    {
        public event EventHandler ActiveCatalogChanged;

        public void RaiseActiveCatalogChanged(object sender)
        {
            var handler = this.ActiveCatalogChanged;
            if (handler != null)
                handler(sender, EventArgs.Empty);
        }
    }
}
