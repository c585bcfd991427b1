/*
 * Calculation engine whose data context is the controller's locate environment, and which cannot
 * be set. Identifiers starting with @ resolve to the first controller calc item located by them,
 * wrapped as a CalcItemReference; other identifiers, or @ ones with no match, go to the base
 * engine.
 */
using System;
using System.Linq;
using QB.Main.Modules.Domain;
using QB.Main;

using QB.Fx.CalcEngine;

namespace QB.Core.Controllers
{
    class ZDKZJCalcEngine : global::CalcEngine.CalcEngine
    {
        private readonly CalcController _ctrl;

        public ZDKZJCalcEngine(CalcController ctrl)
        {
            _ctrl = ctrl;
        }

        public override object DataContext
        {
            get
            {
                return _ctrl.GetLocateEnvironment();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public override object GetExternalObject(string identifier)
        {
            if (identifier.StartsWith("@"))
            {
                var item = this._ctrl.CalcItems.FirstOrDefault(i => i.IsLocatedBy(identifier));
                if (item != null) return new CalcItemReference(_ctrl, item);
            }

            return base.GetExternalObject(identifier);
        }

    }
}
