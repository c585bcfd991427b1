/*
 * Read-only access to a .xxj file. The first call to All or SelectMaxIdx reads every record
 * through XxjFile.ReadAll, converts each one to the local XXJB entity and caches the list. Later
 * calls reuse that list until Dispose clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Data.Entity;
using XXJ.Core;

namespace RaldaZa.QD2013.Data
{
    /// <summary>
    /// .xxj 二进制格式只读访问封装。
    /// 对外暴露与 XxjMaterialDataDbOfSqlite / OfAccess 同名的读取方法，便于主库类接入。
    /// </summary>
    public class XxjMaterialDataDbOfBin : IDisposable
    {
        private readonly string _filePath;
        private List<Entity.XXJB> _cache;

        public XxjMaterialDataDbOfBin(string filePath)
        {
            _filePath = filePath;
        }

        public IEnumerable<XXJB> All()
        {
            EnsureLoaded();
            // Returns the cached list itself, the same instance on every call until Dispose.
            return _cache;
        }

        public IEnumerable<XXJB> SelectMaxIdx()
        {
            EnsureLoaded();
            // A list of zero or one record with the highest IDX. OrderByDescending is stable, so
            // among equal IDX values the earliest in file order wins.
            return _cache.OrderByDescending(x => x.IDX).Take(1).ToList();
        }

        // ----- 内部 -----
        private void EnsureLoaded()
        {
            if (_cache != null) return;
            _cache = XxjFile.ReadAll(_filePath).Select(ToEntity).ToList();
        }

        private static Entity.XXJB ToEntity(RaldaZa.Pg.Models.XXJB src)
        {
            return new Entity.XXJB
            {
                IDX = src.IDX,
                CLBH = src.CLBH,
                JGM = src.JGM,
                MC = src.MC,
                DW = src.DW,
                GG = src.GG,
                LB = src.LB,
                CLDJ = src.CLDJ,
                BHSCLDJ = src.BHSCLDJ,
            };
        }

        public void Dispose()
        {
            // Clearing the cache means a later read loads the file again.
            _cache = null;
        }
    }
}
