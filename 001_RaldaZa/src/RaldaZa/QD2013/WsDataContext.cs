/*
 * Looks up an item by its debh code in the table of the catalog given through SetDefaultCatolog,
 * reading the workspace's FormEditor to decide whether the first lookup runs.
 */
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013
{
    public class WsDataContext : IWsDataContext
    {
        IDocumentWorkspace _workspace;
        Model.GcCatalog _catalog;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public WsDataContext(IDocumentWorkspace workspace)
        {
            _workspace = workspace;
        }

        /// <summary>
        /// 根据定额编号获取定额
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Model.XmItem GetRation(string debh, bool isFindOtherDb = false)
        {
            var editor = _workspace.FormEditor;
            Model.XmItem item = null;

            // The first lookup runs only when the workspace has no FormEditor; with an editor
            // present, item is still null at this point.
            if (editor == null)
                item =  SPTable.GetItemByDebh(null, _catalog.TableName, debh, 
                    (isFindOtherDb?Global.RationTableStructDict:null));

            // When isFindOtherDb is set, a missing item or one with a blank Serial leads to a
            // lookup that passes Global.RationTableStructDict. Without the flag that argument is
            // null, and with an editor present no lookup happens at all.
            if (isFindOtherDb 
                && (item == null || string.IsNullOrWhiteSpace(item.Serial)))
            {
                item = SPTable.GetItemByDebh(null, _catalog.TableName, debh,
                    (isFindOtherDb ? Global.RationTableStructDict : null));
            }

            return item;
        }

        /// <summary>
        /// Must be called before GetRation reaches a lookup, since both lookups read
        /// _catalog.TableName and _catalog starts as null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void SetDefaultCatolog(Model.GcCatalog catalog)
        {
            _catalog = catalog;
        }
    }
}
