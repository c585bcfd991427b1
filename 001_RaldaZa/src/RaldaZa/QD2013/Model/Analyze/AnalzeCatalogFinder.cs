/*
 * Answers named-value lookups for a catalog. GetValue maps the names 编码 and 名称 to the catalog's
 * current fields, or, when iszb is true, to the values kept in its RecalOld record. It returns
 * false for any other name so the caller can try elsewhere.
 */
using QDCommon.Project;
using QDCommon.Models;
using RaldaZa.Framework.JsonExtend;
using RaldaZa.QD2013.Model.ReCall;
using System.Runtime.CompilerServices;

namespace RaldaZa.QD2013.Model.Analyze
{
    public class AnalzeCatalogFinder<TGcCatalog> : AnalzeElementFinder<TGcCatalog> where TGcCatalog : GcCatalog
    {
        public override bool GetValue(string name, ref object value, bool iszb = false)
        {
            if (iszb == false)
            {
                switch (name)
                {
                    case "编码":
                        value = this.Model.编码;
                        return true;
                    case "名称":
                        value = this.Model.名称;
                        return true;
                    default:
                        return false;
                }
            }
            else
            {
                switch (name)
                {
                    case "编码":
                        // The stored value is turned into text and passed through
                        // RaldaZaJs.deURLComponent. A null value becomes "" through the
                        // concatenation.
                        value = RaldaZaJs.deURLComponent(Model.RecalOld.getValue("编码") + "");
                        return true;
                    case "名称":
                        value = RaldaZaJs.deURLComponent(Model.RecalOld.getValue("名称") + "");
                        return true;
                    default:
                        return false;
                }
            }
        }
        private void ProcessCatalog(GcCatalog gc)
        {
            
        }
    }
    
}
