/*
 * One match entry made of an abbreviation, a name pattern and a code, whose IsMatched decides
 * whether a source name fits the pattern.
 */
using System;
using System.Linq;
using RaldaZa.Xml.XmlHelper;
using RaldaZa.QD2013.QDCommon.WebService;

namespace RaldaZa.QD2013.QDCommon
{
    public class McMatchItem
    {
        private string jss;

        public string Jss
        {
            get { return jss; }
            set { jss = value; }
        }
        private string mc;

        public string Mc
        {
            get { return mc; }
            set { mc = value; }
        }
        private string bl;

        public string Bl
        {
            get { return bl; }
            set { bl = value; }
        }

        /// <summary>
        ///     包含方式
        /// </summary>
        /// <param name="sourMc"> </param>
        /// <returns> </returns>
        public bool IsMatched(string sourMc)
        {
            //*MC* means sourMc compare with mc.
            if (string.IsNullOrEmpty(mc))
            {
                // An empty pattern never matches, so entries without a name match nothing.
                return false;
            }

            // The patterns *是* and *等* match when CommonFunction.GetStuffJxt returns 1 or 2 for
            // the source name; otherwise they fall through to the literal test at the end.
            var _stuffJxt = CommonFunction.GetStuffJxt(sourMc);
            if (this.Mc == "*是*" && _stuffJxt == "1") return true;
            if (this.Mc == "*等*" && _stuffJxt == "2") return true;
            // A pattern that follows a hyphen in the source matches, as pattern B does in A-B.
            if (sourMc.Contains(string.Format("-{0}", mc)))
            {
                return true;
            }
            if (mc.Contains("*"))
            {
                switch(mc)
                {
                    case "*是*":
                        if (_stuffJxt == "1") return true;
                        break;
                    case "*等*":
                        if (_stuffJxt == "2") return true;
                        break;
                    default:
                    {
                        // Any other pattern with asterisks is tested with all asterisks removed,
                        // so *PIPE* matches STEEL PIPE; a pattern made only of asterisks skips
                        // this test.
                        string _mc = mc.Replace("*", "");
                        if (!string.IsNullOrEmpty(_mc)&&sourMc.Contains(_mc))
                        {
                            return true;
                        }
                    }
                        break;
                }

            }
            // Last comes a plain case-sensitive substring test with the pattern as written,
            // asterisks included.
            return sourMc.Contains(mc);
        }
    }
}
