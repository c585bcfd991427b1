using RaldaZa.QD2013.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDBusiness.计算.Common
{
    /// <summary>
    /// Pairs a value with a list of bill items. Neither member is initialised here, so xmlist is
    /// null until a caller assigns it.
    /// </summary>
    class ThTzTotalInfo
    {
        public double Sl { get; set; }
        public List<XmItem> xmlist { get; set; }

        public ThTzTotalInfo()
        {
        }

        /// <summary>
        /// The total of the code hsbm, started with the quantity sl of the items (xs: the factor they are taken with).
        /// </summary>
        public ThTzTotalInfo(string hsbm, double sl, XmItem xm, double xs)
            : this(hsbm, sl, xm == null ? new List<XmItem>() : new List<XmItem> { xm }, xs)
        {
        }

        public ThTzTotalInfo(string hsbm, double sl, List<XmItem> xms, double xs)
        {
            Hsbm = hsbm;
            Xs = xs;
            xmlist = new List<XmItem>(xms ?? new List<XmItem>());
            Total(sl);
        }

        /// <summary>汇总编码: the code the quantities are totalled by.</summary>
        public string Hsbm { get; set; }

        public double Xs { get; set; }

        /// <summary>The items totalled.</summary>
        public List<XmItem> Xms
        {
            get { return xmlist ?? (xmlist = new List<XmItem>()); }
        }

        /// <summary>Adds the quantity sl.</summary>
        public void Total(double sl)
        {
            Sl += sl;
        }
    }
}
