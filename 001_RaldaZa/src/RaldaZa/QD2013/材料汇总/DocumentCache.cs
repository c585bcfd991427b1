using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.材料汇总
{
    /// <summary>
    /// Objects kept for a document by key. The main material summary (Define.CACHE_ZYCLHZLIST) is made from the
    /// project's main material lines when first asked for: a row per material (number, name, specification, unit).
    /// </summary>
    public class DocumentCache
    {
        private readonly IDocumentWorkspace _workspace;

        private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

        public DocumentCache(IDocumentWorkspace workspace)
        {
            this._workspace = workspace;
        }

        public T GetObject<T>(string key) where T : class
        {
            object value;
            if (!this._objects.TryGetValue(key, out value) && key == RaldaZa.QD2013.QDBusiness.Define.CACHE_ZYCLHZLIST)
                this._objects[key] = value = this.MainMaterials();
            return value as T;
        }

        public void SetObject(string key, object value)
        {
            this._objects[key] = value;
        }

        private List<ClHzItem> MainMaterials()
        {
            var rows = new List<ClHzItem>();
            if (this._workspace == null || this._workspace.Document == null)
                return rows;
            foreach (ClItem line in new GlobalProjectModel(this._workspace.Document).GetAllCls().Where(p => p.LB == "主"))
            {
                if (rows.Any(row => GlobalProjectModel.SameMaterial(row, line)))
                    continue;
                rows.Add(new ClHzItem { BH = line.BH, MC = line.MC, GG = line.GG, DW = line.DW, LB = line.LB, SHDJ = line.SHDJ, SHXXJ = line.SHXXJ });
            }
            return rows;
        }
    }
}
