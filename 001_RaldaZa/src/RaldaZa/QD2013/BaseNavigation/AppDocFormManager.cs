/*
 * Runs a document-window command against the ration view held in a ConfigInfoPack: it reads the
 * view's last selected rows, converts each with the owner's specialty name, hands it to the
 * owner's InvokeDataHandler with the pack's invoke kind, then calls the host refresh once.
 */
using System;
using System.Collections;
using System.Data;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.DataProcess;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 导航视图所在文档窗口的命令
    /// </summary>
    public class AppDocFormManager
    {
        private readonly ConfigInfoPack _pack;

        public AppDocFormManager(ConfigInfoPack pack)
        {
            this._pack = pack;
        }

        /// <summary>
        /// "InvokeHostDataProcessInner"：把所选的每条定额交给视图的宿主调用（同视图的调用事件），再执行宿主的刷新；
        /// 返回交出的条数。其它命令不做什么，返回 0。
        /// </summary>
        public int ExecuteCommand(string command)
        {
            if (command != "InvokeHostDataProcessInner")
                return 0;
            var rows = this._pack.SelectedData as IEnumerable;
            if (rows == null)
                return 0;
            int count = 0;
            // Each element must be a DataRow because foreach casts it; three selected rows give
            // three invoke calls and a result of 3.
            foreach (DataRow row in rows)
            {
                RationData data = RationNavigationManager.CustomRationRowToRationData(row, this._pack.Owner.SpecialtyName);
                this._pack.Owner.InvokeDataHandler(this._pack.Owner, new EventArgs<InvokeDataObj>(new InvokeDataObj(data, this._pack.InvokeDataActionKind)));
                count++;
            }
            // This runs once after the loop, so an empty selection still refreshes, while a null
            // SelectedData has already returned without refreshing.
            if (this._pack.HostedRefresh != null)
                this._pack.HostedRefresh();
            return count;
        }
    }
}
