using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Numbering settings of a catalog (GcCatalog.Setting), as QdBmHelper reads them.
    /// </summary>
    [Serializable()]
    public class GcCatalogSetting
    {
        /// <summary>
        /// Items QdBmHelper leaves unnumbered, each given as "BC-GLBM".
        /// </summary>
        public List<string> LstIgnoreGlbm { get; set; } = new List<string>();

        /// <summary>
        /// What kind of project the catalog's document is (it names the bill lists' owning works).
        /// </summary>
        public ProjectType ComplexWork { get; set; }
    }
}
