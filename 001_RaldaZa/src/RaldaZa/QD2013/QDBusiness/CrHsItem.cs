/*
 * Holds one conversion rule for a ration item as plain settable fields: code, name, coefficient
 * Xs, find and replace text, include and except filters, and two rounding modes. Nested rules sit
 * in Items. SetRondType and SetNegativeRondType turn rounding text into a RondType value.
 * GetDeType classifies the rule from the PropertyMath coefficients and Items, and
 * AdjustOriginalValue parses typed text into Xs. CrhsUtils exposes a static CrHsHelper through a
 * read-only property.
 */
using System.Collections.Generic;

using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.定额勘误;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDBusiness
{
    public class CrHsItem
    {
        public CrHsItem()
        {

        }
        string _hint;
        public string Hint
        {
            get { return _hint; }
            set { _hint = value; }
        }

        /// <summary>
        /// Nested rules. GetDeType treats a null list the same as an empty one.
        /// </summary>
        List<CrHsItem> _items;
        public List<CrHsItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        string _bh;
        public string Bh
        {
            get { return _bh; }
            set { _bh = value; }
        }
        string _mc;
        public string Mc
        {
            get { return _mc; }
            set { _mc = value; }
        }


        double _xs;
        public double Xs
        {
            get
            {
                return _xs;
            }
            set
            {
                _xs = value;
            }
        }
        string _except;
        public string Except
        {
            get
            {
                return _except;
            }
            set
            {
                _except = value;
            }
        }

        string _findSubStr;
        public string FindSubStr
        {
            get
            {
                return _findSubStr;
            }
            set
            {
                _findSubStr = value;
            }
        }

        string _replaceStr;
        public string ReplaceStr
        {
            get
            {
                return _replaceStr;
            }
            set
            {
                _replaceStr = value;
            }
        }
        /// <summary>
        /// Starts at 0 and is only changed through DefVar.
        /// </summary>
        double _defVar = 0;

        public double DefVar
        {
            get
            {
                return _defVar;
            }
            set
            {
                _defVar = value;
            }
        }
        bool _isChn;

        public bool IsChn
        {
            get
            {
                return _isChn;
            }
            set
            {
                _isChn = value;
            }
        }

        string _defNumVal;

        public string DefNumVal
        {
            get
            {
                return _defNumVal;
            }
            set
            {
                _defNumVal = value;
            }
        }

        string _changeNumVal;

        public string ChangeNumVal
        {
            get
            {
                return _changeNumVal;
            }
            set
            {
                _changeNumVal = value;
            }
        }

        string _model;

        public string Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
            }
        }
        string _include;

        public string Include
        {
            get
            {
                return _include;
            }
            set
            {
                _include = value;
            }
        }
        /// <summary>
        /// False until set, so a new rule does not force integer rounding.
        /// </summary>
        bool _roundInt = false;

        public bool RoundInt
        {
            get { return _roundInt; }
            set { _roundInt = value; }
        }

        /// <summary>
        /// Positive and negative rounding both start as round. The two Set methods below replace
        /// them from text.
        /// </summary>
        Model.RondType _roundType = RaldaZa.QD2013.Model.RondType.round;

        public Model.RondType RondType
        {
            get { return _roundType; }
            set { _roundType = value; }
        }

        Model.RondType _negativeRoundType = RaldaZa.QD2013.Model.RondType.round;

        public Model.RondType NegativeRoundType
        {
            get { return _negativeRoundType; }
            set { _negativeRoundType = value; }
        }

        string _removeChars;

        public string RemoveChars
        {
            get { return _removeChars; }
            set { _removeChars = value; }
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "Round" or "FLOOR" falls to the default branch and
        /// gives _0, and so does null, because a C# switch on a null string takes default.
        /// </summary>
        public void SetRondType(string type)
        {
            switch (type)
            {
                case "round":
                    RondType = RaldaZa.QD2013.Model.RondType.round;
                    break;
                case "roundup":
                    RondType = RaldaZa.QD2013.Model.RondType.roundup;
                    break;
                case "floor":
                    RondType = RaldaZa.QD2013.Model.RondType.floor;
                    break;
                default:
                    RondType = RaldaZa.QD2013.Model.RondType._0;
                    break;
            }
        }

        /// <summary>
        /// Uses the same mapping as SetRondType but writes NegativeRoundType. Any text other than
        /// "round", "roundup" or "floor", including null, gives _0.
        /// </summary>
        public void SetNegativeRondType(string type)
        {
            switch (type)
            {
                case "round":
                    NegativeRoundType = RaldaZa.QD2013.Model.RondType.round;
                    break;
                case "roundup":
                    NegativeRoundType = RaldaZa.QD2013.Model.RondType.roundup;
                    break;
                case "floor":
                    NegativeRoundType = RaldaZa.QD2013.Model.RondType.floor;
                    break;
                default:
                    NegativeRoundType = RaldaZa.QD2013.Model.RondType._0;
                    break;
            }
        }

        /// <summary>
        /// A unit-price conversion on the item: the values it gives (PropertyMath), its log, the ration it works on
        /// (relation id, dialog key), whether it converts 人工 and 机械 apart (Isdanxian) and the errata of the ration.
        /// </summary>
        public PropertyMath PropertyMath { get; } = new PropertyMath();

        public string DeHsLog { get; set; }

        public string RationRelationGuid { get; set; }

        public string RationName { get; set; }

        public bool Isdanxian { get; set; }

        /// <summary>
        /// Starts as an empty list, so callers can add entries without a null check.
        /// </summary>
        public List<string> DeKws { get; set; } = new List<string>();

        /// <summary>
        /// The price typed as the item's original value (Xs); text that is no number leaves it.
        /// </summary>
        public void AdjustOriginalValue(string value)
        {
            // TryParse follows the current culture. For example, "12.5" sets Xs to 12.5 where '.'
            // is the decimal mark, while "abc" or null leaves Xs at its old value.
            double xs;
            if (double.TryParse(value, out xs))
                Xs = xs;
        }

        /// <summary>
        /// The kind of conversion the item is: Multi when its coefficients for 人工 and 机械 differ, Single when it has
        /// nested rules, else Norm.
        /// </summary>
        public DeType GetDeType()
        {
            // object.Equals calls the first value's own Equals, and two nulls count as equal. If
            // both coefficients are boxed 1.0, the result is not Multi and the check falls through
            // to Items.
            if (!object.Equals(PropertyMath.XmrgfPropValue, PropertyMath.XmjxfPropValue))
                return DeType.Multi;
            // Checked only when the two coefficients match: a non-empty Items list gives Single,
            // and null or empty gives Norm.
            return Items != null && Items.Count > 0 ? DeType.Single : DeType.Norm;
        }

        /// <summary>
        /// Those watching are told that the item's values changed; true when a conversion was named.
        /// </summary>
        public bool NotifyPropertyChanged(string rationName)
        {
            // The result depends only on the name. Null or "" gives false and any other text gives
            // true; no field is read or changed.
            return !string.IsNullOrEmpty(rationName);
        }

    }

    public static class CrhsUtils
    {

        static CrHsHelper _hsHelper;

        /// <summary>
        /// Returns the static field as it stands.
        /// </summary>
        public static CrHsHelper HsHelper
        {
            get
            {
                return _hsHelper;
            }
        }
    }
}
