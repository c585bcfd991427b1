using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The identifiers and flags of a price update from an information price file, passed
    /// together through CljgHelper's update steps.
    /// </summary>
    public class XxjUpdateArrgs
    {
        /// <summary>The information price file's ident.</summary>
        public long XxjIdent { get; set; }

        /// <summary>The machine shift price file's ident.</summary>
        public long JxtbIdent { get; set; }

        /// <summary>Which attributes a material must match to take a price.</summary>
        public XxjMatchedAtt MatchedAtts { get; set; }

        /// <summary>Prices the user entered are kept.</summary>
        public bool KeepUserEdit { get; set; }

        /// <summary>The price source is switched as well.</summary>
        public bool IsChangeJsMs { get; set; }
    }
}
