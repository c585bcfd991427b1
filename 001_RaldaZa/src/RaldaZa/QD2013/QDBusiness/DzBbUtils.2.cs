/*
 * Holds a process-wide default DzBb shared by every caller; it is null until something assigns it.
 */
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDBusiness
{
    public class DzBbUtils
    {
        public static DzBb DefaultDzBb;
    }
}
