/*
 * Reads and edits the user supplementary ration library for ration navigation. Catalogs come
 * sorted from the context, and field edits go to the ration in memory. SAveRation writes every
 * pending change of the shared context at once and turns any exception into a SaveResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.QdViewShare.用户补充数据导航;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>What writing to a library answered: whether it failed, and why.</summary>
    public class SaveResult
    {
        public bool IsError { get; set; }
        public object ErrorInfo { get; set; }
    }

    public partial class RationNavigationManager
    {
        /// <summary>用户补充定额库的目录，按排序号</summary>
        public List<CustomRationCatalog> GetAllJgCatalog(UserRationEntities entities)
        {
            // A null Idx counts as 0, so unnumbered catalogs sort ahead of those with positive
            // indexes, and ties are ordered by ID.
            return entities.CustomRationCatalogs.OrderBy(p => p.CatalogIndex).ThenBy(p => p.CatalogId).ToList();
        }

        /// <summary>把补充定额 ration 的字段 fieldName 改为 value（写入在 SAveRation 时）</summary>
        public void UpdateRation(CustomRation ration, int id, string fieldName, object value)
        {
            if (ration == null || ration.Id != id)
                return;
            CommHelper.SetProValue(ration, fieldName, value);
        }

        /// <summary>把补充定额库的改动（含 ration 的）写入库文件；写入出错时答以错误</summary>
        public SaveResult SAveRation(CustomRation ration, bool saveContents)
        {
            try
            {
                NaviDataService.UserRationEntities.SaveChanges();
                return new SaveResult();
            }
            catch (Exception ex)
            {
                return new SaveResult { IsError = true, ErrorInfo = ex };
            }
        }
    }
}
