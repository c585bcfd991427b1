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
}
