using System.Globalization;
using System.Text.RegularExpressions;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// A ration (定额) as its unit-price calculation sees it: the ration item and its unit-price fee table.
    /// </summary>
    public struct DeUnit
    {
        private FyTable _fyTable;
        private XmItem _deItem;

        /// <summary>
        /// The ration whose unit-price fee table is fyTable (the table's owner).
        /// </summary>
        public static DeUnit NewDe(FyTable fyTable)
        {
            DeUnit deUnit = default(DeUnit);
            deUnit.InitializeWith(fyTable);
            return deUnit;
        }

        public static DeUnit NewDe(XmItem deItem)
        {
            DeUnit deUnit = default(DeUnit);
            deUnit._deItem = deItem;
            deUnit._fyTable = deItem == null ? null : deItem.ZhdjFy;
            return deUnit;
        }

        public void InitializeWith(FyTable fyTable, double xs = 1.0)
        {
            this._fyTable = fyTable;
            this._deItem = fyTable == null ? null : fyTable.Owner as XmItem;
        }

        /// <summary>
        /// The factor of the unit of the ration being calculated (the object on top of the stack): 1 / n for a unit
        /// that starts with a number n ("100m2" gives 0.01), else 1. With isSource the ration's own unit is read the same way.
        /// </summary>
        public static double GetCheckDeUnit(CalcInfoStack calcInfoStack, bool isSource)
        {
            XmItem deItem = calcInfoStack == null ? null : calcInfoStack.CalcedObj as XmItem;
            if (deItem == null || string.IsNullOrEmpty(deItem.DW))
            {
                return 1.0;
            }
            Match match = Regex.Match(deItem.DW.Trim(), @"^\d+(\.\d+)?");
            double n;
            if (match.Success && double.TryParse(match.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out n) && n != 0.0)
            {
                return 1.0 / n;
            }
            return 1.0;
        }

        /// <summary>
        /// The ration's unit price as worked out last; null without a ration.
        /// </summary>
        public double? GetCrj()
        {
            return this._deItem == null ? (double?)null : this._deItem.DJ;
        }

        /// <summary>
        /// Sets the ration's unit price.
        /// </summary>
        public void SetDwdjZgjsrgf(double dj)
        {
            if (this._deItem != null)
            {
                this._deItem.DJ = dj;
            }
        }

        /// <summary>
        /// Keeps the ration's present quantity as the quantity it was calculated with.
        /// </summary>
        public void InitSourceValue()
        {
            if (this._deItem != null)
            {
                this._deItem.Flag_GcSl = this._deItem.SL;
            }
        }

        /// <summary>
        /// Keeps the ration's gathered values as its worked-out values.
        /// </summary>
        public void UpdateCxInfo(CalcedInfo info)
        {
            if (this._deItem != null && info != null)
            {
                this._deItem.DeCalcInfo = info;
            }
        }

        /// <summary>
        /// Whether the unit price adds the owner-supplied material price ("1"); this model keeps that price in the table's rows.
        /// </summary>
        public void SetDwdjSfAddJgj(string flag)
        {
        }

        /// <summary>
        /// The item's unit price and amount from its worked-out unit-price table (worked out per unit): the unit price is
        /// the table's total (XmItem.UpdateZhdjCalcedValue), the amount that price times the quantity sl it is calculated with.
        /// </summary>
        public void ChangeDwsZgjsrgf(CalcInfoStack stack, double sl, object source, double xs)
        {
            if (this._deItem != null && this._fyTable != null)
            {
                this._deItem.UpdateZhdjCalcedValue(this._fyTable);
                this._deItem.HJ = sl * this._deItem.DJ;
            }
        }
    }
}
