/*
 * Resolves names used by formulas to objects held by a CalcBusiness instance. Names in a fixed
 * group go to ctrl.WorkCalcEngine after this engine's m_values and feeCalcEngine are copied into
 * it. Two special names go to ctrl itself, and any other name is looked up by ALIA across ctrl's
 * calc lists and then its current calc.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using QB.Fx.CalcEngine;
using QB.Main;
using QB.Main.Modules;
using QB.Main.Modules.Domain;

namespace QB.Report.Web.Business
{
    [Serializable]
    internal class ZDKZJCalcEngine : CalcEngine
    {
		private readonly CalcBusiness ctrl;
        
        public ZDKZJCalcEngine(CalcBusiness ctrl)
        {
            this.ctrl = ctrl;
        }

        public override object DataContext { get; set; }

        public override object GetExternalObject(string identifier)
        {
            var group = new string[] { "实体对象", "基数", "取费相关", "定额相关", "清单相关" };
            if (group.Contains(identifier))
            {
                if (ctrl != null)
                {
                    // The copy comes first so the work engine resolves the name with this engine's
                    // current values and fee engine rather than whatever it held before.
                    ctrl.WorkCalcEngine.m_values = m_values;
                    ctrl.WorkCalcEngine.feeCalcEngine = feeCalcEngine;
                }
                // A null ctrl makes every group name resolve to null.
                return ctrl != null ? ctrl.WorkCalcEngine.GetExternalObject(identifier) : null;
            }
            else
            {
                if (identifier == "签证新计算器" || identifier == "年限系数")
                {
                    return ctrl.GetExternalObject(identifier);
                }

                // Lists are searched in this fixed order and the first ALIA match wins, so an
                // alias present in both modCalcs and itemCalcs resolves to the modCalcs entry;
                // unlike the group branch, this branch needs ctrl to be non-null.
                var item = ctrl.modCalcs.FirstOrDefault(i => i.ALIA == identifier);
                if (item != null)
                {
                    return item;
                }
                item = ctrl.jcCalcs.FirstOrDefault(i => i.ALIA == identifier);
                if (item != null)
                {
                    return item;
                }

                item = ctrl.fixedCalcs.FirstOrDefault(i => i.ALIA == identifier);
                if (item != null)
                {
                    return item;
                }

                item = ctrl.jcCalcsExt.FirstOrDefault(i => i.ALIA == identifier);
                if (item != null)
                {
                    return item;
                }

                item = ctrl.locateCalcs.FirstOrDefault(i => i.ALIA == identifier);
                if (item != null)
                {
                    return item;
                }

                item = ctrl.itemCalcs.FirstOrDefault(i => i.ALIA == identifier);
                if (item != null)
                {
                    return item;
                }

                item = ctrl.itemCalcsExt.FirstOrDefault(i => i.ALIA == identifier);
                if (item != null)
                {
                    return item;
                }

                if (ctrl.currentCalc != null && ctrl.currentCalc.ALIA == identifier)
                {
                    return ctrl.currentCalc;
                }
            }
            // Reached when neither a list entry nor the current calc carries the name.
            return null;
        }
    }
}
