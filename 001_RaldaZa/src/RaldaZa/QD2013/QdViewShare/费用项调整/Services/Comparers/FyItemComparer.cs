/*
 * Compares two FyItem values on FL, DJ, BH and MC, in that order. It yields one Difference for
 * each unequal field and stores the result of each test in a flag, and AreSame is true only when
 * all four flags are. CalculateDifferences is an iterator, so the flags change only as the caller
 * enumerates it, and they keep the result of the last comparison run on this instance. When either
 * side is null, a single "item" difference is yielded and the flags keep their previous values.
 */
using ObjectsComparer;
using System.Collections.Generic;
using RaldaZa.QD2013.QdViewShare.费用项调整.Services.Comparers;
using RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审;
using RaldaZa.QD2013.QdViewShare.费用项调整.FX;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.Services.Comparers
{
    public class FyItemComparer : FX.Comparer.AbstractComparer<FyItem>
    {
        private bool _isFLEqual;
        private bool _isDJEqual;
        private bool _isBHEqual;
        private bool _isMCEqual;
        public bool IsFLEqual
        {
            get { return _isFLEqual; }
        }
        public bool IsDJEqual
        {
            get { return _isDJEqual; }
        }
        public bool IsBHEqual
        {
            get { return _isBHEqual; }
        }
        public bool IsMCEqual
        {
            get { return _isMCEqual; }
        }
        public bool AreSame
        {
            get { return IsFLEqual == true && IsDJEqual == true && IsBHEqual == true && IsMCEqual == true; }
        }

        /// <summary>
        /// Example: with equal FL and DJ of 10 against 12, the first difference yielded is DJ, with
        /// IsFLEqual true and IsDJEqual false. If enumeration stops there, IsBHEqual and IsMCEqual
        /// still hold the earlier values, so AreSame is reliable only after the sequence has been
        /// fully enumerated.
        /// </summary>
        public override IEnumerable<Difference> CalculateDifferences(FyItem obj1, FyItem obj2)
        {
            if (obj1 != null && obj2 != null)
            {
                if (obj1.FL == obj2.FL)
                {
                    _isFLEqual = true;
                }
                else
                {
                    _isFLEqual = false;
                    string prop = "FL";
                    yield return Settings.DifferenceCreator(prop, obj1.FL, obj2.FL);
                }
                if (obj1.DJ == obj2.DJ)
                {
                    _isDJEqual = true;
                }
                else
                {
                    _isDJEqual = false;
                    string prop = "DJ";
                    yield return Settings.DifferenceCreator(prop, obj1.DJ, obj2.DJ);
                }
                if (obj1.BH == obj2.BH)
                {
                    _isBHEqual = true;
                }
                else
                {
                    _isBHEqual = false;
                    string prop = "BH";
                    yield return Settings.DifferenceCreator(prop, obj1.BH, obj2.BH);
                }
                if (obj1.MC == obj2.MC)
                {
                    _isMCEqual = true;
                }
                else
                {
                    _isMCEqual = false;
                    string prop = "MC";
                    yield return Settings.DifferenceCreator(prop, obj1.MC, obj2.MC);
                }
            }
            else
            {
                string prop = "item";
                yield return Settings.DifferenceCreator(prop, obj1, obj2);
            }
        }
    }

}
