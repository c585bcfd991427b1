/*
 * Builds one conversion operation from one XML expression. The root's type attribute, together
 * with its method attribute, picks a concrete class, and XmlSerializer rebuilds that class from
 * the root. Blank text gives an HsNullOpr, and any type and method pair not listed gives null.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Linq;

namespace RaldaZa.QD2013.Model
{
    public static class HsOprFactory
    {
        public static HsOpr GetHsOpr(string exp)
        {
            // exp must not be null; text made only of whitespace counts as blank.
            if (exp.Trim() == "")
                return new HsNullOpr();
            // Malformed XML throws here. A root missing the type attribute throws a
            // NullReferenceException on .Value, and so does a root missing method once method is
            // read.
            XDocument doc = XDocument.Parse(exp);
            Type t = null;
            switch (doc.Root.Attribute("type").Value)
            {

                case "hsOpr":
                    // For example, type="hsOpr" with method="hs" selects HsHlXsOpr. A method not
                    // listed leaves t null, so the result is null.
                    switch (doc.Root.Attribute("method").Value)
                    {
                        case "da":
                            t = typeof(HsDeleteHlItemOpr);
                            break;
                        case "HzReplace":
                            t = typeof(HsHz);
                            break;
                        case "hs":
                            t = typeof(HsHlXsOpr);
                            break;
                        case "dhs":
                            t = typeof(HsDeleteHsOpr);
                            break;
                        case "ecs":
                            t = typeof(HsEcsOpr);
                            break;
                        case "zcs":
                            t = typeof(HsZcsOpr);
                            break;
                        case "csfl":
                            t = typeof(CsflOpr);
                            break;
                        case "clbh":
                            t = typeof(HsClbhOpr);
                            break;
                    }
                    break;             
                case "ec":
                    // The three values exclude one another, so at most one if matches;
                    // method="detail" selects ExChangedXsDetail.
                    if (doc.Root.Attribute("method").Value == "xssetting")
                        t = typeof(GcExpendCause);
                    if (doc.Root.Attribute("method").Value == "set")
                       t = typeof(ExChangedInfo);
                    if (doc.Root.Attribute("method").Value == "detail")
                       t = typeof(ExChangedXsDetail);
			break;
                case "nsoutcl":
                    if (doc.Root.Attribute("method").Value == "sj")
                       t = typeof(NsOutCl);
                    break;
                case "clhs":
                    if (doc.Root.Attribute("method").Value == "hs")
                        t = typeof(HsClhs);
                    break;
            }
            if (t == null)
                return null;
            XmlReader stream = doc.Root.CreateReader();
            // XmlSerializer throws an InvalidOperationException when the root element's name does
            // not match what the chosen class expects.
            XmlSerializer ser = new XmlSerializer(t);
            // The as cast yields null when the chosen class does not derive from HsOpr.
            var opr = ser.Deserialize(stream) as HsOpr;
            return opr;
        }
    }
}
