using System.Collections.Generic;

using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness.定额勘误;
using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// Settings for one adjustment rule, with optional nested rules in Items. Positive and negative
    /// results round separately, and both modes start as round until a setter changes them.
    /// </summary>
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
        bool _roundInt = false;

        public bool RoundInt
        {
            get { return _roundInt; }
            set { _roundInt = value; }
        }

        /// <summary>
        /// Starts as round. SetRondType overwrites it with whatever mode its argument maps to.
        /// </summary>
        Model.RondType _roundType = RaldaZa.QD2013.Model.RondType.round;

        public Model.RondType RondType
        {
            get { return _roundType; }
            set { _roundType = value; }
        }

        /// <summary>
        /// Kept apart from RondType so negative results can round another way. It also starts as
        /// round.
        /// </summary>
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
        /// Maps a setting string to the rounding mode. The string switch is exact and
        /// case-sensitive, so "Round", an empty string or null all take the default branch. They
        /// give _0 rather than keeping the current mode.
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
        /// Uses the same mapping as SetRondType but sets NegativeRoundType. An unrecognised value
        /// also gives _0, not round.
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

    }

    public static class CrhsUtils
    {

        static CrHsHelper _hsHelper;

        /// <summary>
        /// The property has no setter, so only code inside this class can assign the field.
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
