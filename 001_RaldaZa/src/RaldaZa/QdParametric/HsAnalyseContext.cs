/*
 * Carries the input for one conversion analysis: codes, a unit, a property map, a material list, a
 * schema string and a selection flag. Validate checks only that Qdbh and Debh are non-blank.
 */
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    class HsAnalyseContext
    {
        public string Qdbh { get; set; }
        public string Debh { get; set; }
        public string Dedw { get; set; }

        public Dictionary<string, string> Properties { get; set; }

        public List<Cl> ZcList { get; set; }

        public string HsSchema { get; set; }
        public bool HasZcSelected { get; set; }

        public bool Validate()
        {
            return string.IsNullOrWhiteSpace(Qdbh) == false
                && string.IsNullOrWhiteSpace(Debh) == false;
        }

    }
}
