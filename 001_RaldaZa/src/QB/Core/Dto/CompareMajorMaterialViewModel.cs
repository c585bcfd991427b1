/*
 * Carries bidders, options, several MMaterails lists and two string-keyed groupings in one
 * serializable object; nothing in it links the bool flags to the lists beside them.
 */
using QB.Core.DataModels;
using System;
using System.Collections.Generic;

namespace QB.Core.Dto
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CompareMajorMaterialViewModel
    {
        public List<Model.Bidder> Bidders { get; set; }

        public List<MMaterails> mMaterails { get; set; }

        public List<MMaterails> mMaterailsGC { get; set; }

        public MajorMaterialOptions Options { get; set; }

        public bool MMaterailsNormal { get; set; }

        /// <summary>
        /// Each string key maps straight to a flat MMaterails list, one level shallower than the
        /// nested groupings of Mmitems.
        /// </summary>
        public Dictionary<string, List<MMaterails>> MMaterailsWhereExistsGroupByPosition { get; set; }

        public Dictionary<string, List<MMaterails>> MMaterailsGroupByPosition { get; set; }

        public bool mMaterailsGCNormal { get; set; }

        public List<MMaterails> MMaterailsGCWhereIsChangeColor { get; set; }

        public List<MMaterails> MMaterailsGCAll { get; set; }
    }
}
