/*
 * Carries bidders, Mmitems rows, options and two nested groupings of those rows in one
 * serializable object without logic.
 */
using QB.Core.DataModels;
using System;
using System.Collections.Generic;

namespace QB.Core.Dto
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CompareMajorItemViewModel
    {
        public List<Model.Bidder> Bidders { get; set; }

        public List<Mmitems> MItems { get; set; }

        public MajorItemOptions Options { get; set; }

        public bool MItemsNormal { get; set; }

        /// <summary>
        /// Outer string key maps to a list of inner maps, each keyed by string to Mmitems lists.
        /// </summary>
        public Dictionary<string, List<Dictionary<string, List<Mmitems>>>> MItemsWhereExistsGroupByPosition { get; set; }

        public Dictionary<string, List<Dictionary<string, List<Mmitems>>>> MItemsExistsGroupByPosition { get; set; }
    }
}
