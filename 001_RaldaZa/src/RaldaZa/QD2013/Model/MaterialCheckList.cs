/*
 * List of material check items. GetAllMaterialChecks returns a copy, so changing the copy leaves
 * Items alone. Repricing by rate is forwarded to ReCalcShDjByZZSL on the item list.
 */
using System.Collections.Generic;
using System.Linq;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The checked prices of a material line.
    /// </summary>
    public class MaterialCheckList
    {
        public List<MaterialCheckItem> Items { get; } = new List<MaterialCheckItem>();

        public List<MaterialCheckItem> GetAllMaterialChecks()
        {
            return this.Items.ToList();
        }

        public bool ReCalcShDjByZZSL(ClItem cl, double rate)
        {
            return this.Items.ReCalcShDjByZZSL(cl, rate);
        }
    }
}
