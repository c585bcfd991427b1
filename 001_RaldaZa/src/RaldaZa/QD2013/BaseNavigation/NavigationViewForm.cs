/*
 * Runs a named command against a navigation view by pulling the view's selected data through a
 * caller-supplied function, which receives the Processor. Missing data or an empty collection
 * becomes a cancel result. Otherwise the command succeeds with the data attached, and a "Select"
 * command also stores that data in the shared ConfigInfoPack.
 */
using System;
using System.Collections;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 以一种数据方式在导航视图上执行命令：命令取视图所选的数据，没有数据时为取消
    /// </summary>
    public class NavigationViewForm : IDisposable
    {
        private readonly ConfigInfoPack _pack;

        public NavigationViewForm(ConfigInfoPack pack, ViewDataProcessor processor, ExecuteScene scene)
        {
            this._pack = pack;
            this.Processor = processor;
            this.Scene = scene;
        }

        public ViewDataProcessor Processor { get; private set; }

        public ExecuteScene Scene { get; private set; }

        /// <summary>
        /// 执行命令 command：getData 取出所选数据；"Select" 命令把它记作要交给宿主的数据
        /// </summary>
        public ViewCommandEventArgs ExecuteCommand(string command, Func<object, object> getData)
        {
            // A null getData is treated the same as having no selection.
            object data = getData == null ? null : getData(this.Processor);
            var list = data as ICollection;
            // Any non-null object that is not an ICollection counts as data, for example a single
            // DataRow; only collections are checked for a Count of 0.
            if (data == null || (list != null && list.Count == 0))
                return new ViewCommandEventArgs { CommandResult = CommandResult.Cancel };
            // This is an ordinal, case-sensitive match, so "select" stores nothing in the pack.
            if (command == "Select")
                this._pack.SelectedData = data;
            return new ViewCommandEventArgs { CommandResult = new CommandResult { Success = true, Msg = command }, Data = data };
        }

        public void Dispose()
        {
        }
    }
}
