/*
 * Loads an area XML file eagerly and lists the NAME attributes of the root's City children as a
 * SortedList whose keys and values are both that name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class GcAreaInfo
    {
        private readonly XElement _xmllist;

        public GcAreaInfo(string path)
        {
            if(!File.Exists(path))
            {
                // Unlike AreaInfoHelper, a missing file fails at construction with a plain
                // Exception.
                throw new Exception("path is error!!");
            }
            _xmllist = XElement.Load(path);
        }

        public SortedList GetCityList()
        {
            var query = from p in _xmllist.Elements()
                        where p.name() == "City"
                        select p.Attribute("NAME").Value;
            return query.ToSortedList(sel => sel, sel => sel);

        }

    }
}
