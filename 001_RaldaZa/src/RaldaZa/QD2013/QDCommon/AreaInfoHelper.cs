/*
 * Loads a three-level XML area file (root children, their children, and those children's children)
 * and answers lookups on it. The constructor reads the file once and builds three dictionaries
 * keyed on second-level elements, which the GetCityBy... and GetIdxByContry lookups read. The list
 * and search methods walk the loaded XElement tree again on each call. All of them need the file
 * to have existed at construction, because nothing loads it later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    public class AreaInfoHelper
    {
        private readonly string _path;
        private XElement _areaElement;
        private bool _loaded;
        /// <summary>
        /// Maps a second-level KEY to a CountryInfo holding that element's NAME plus its parent's
        /// NAME and KEY.
        /// </summary>
        private Dictionary<string, CountryInfo> _countiesDict;
        /// <summary>
        /// Maps a second-level NAME to its parent's NAME; for a repeated name, the first in
        /// document order wins.
        /// </summary>
        private Dictionary<string, string> _contry2CityDict;
        /// <summary>
        /// Maps a second-level NAME to the parent's index value; as with _contry2CityDict, the
        /// first occurrence wins.
        /// </summary>
        private Dictionary<string, int> _contry2idxCityDict;
        public Dictionary<string, AreaInfoHelper.CountryInfo> CountiesDict
        {
            get
            {
                return _countiesDict;
            }
        }
        private bool TryLoad()
        {
            if (_loaded) return true;
            // A missing file leaves _loaded false and _areaElement and the dictionaries null,
            // rather than throwing.
            if (!File.Exists(_path)) return false;
            this._areaElement = XElement.Load(_path);
            // ToDictionary throws if two second-level elements share a KEY. An element lacking KEY
            // or NAME, or a parent lacking NAME or KEY, fails on .Value.
            this._countiesDict = this._areaElement.Elements().SelectMany(el => el.Elements()).Distinct().ToDictionary(el => el.Attribute("KEY").Value, el =>
            {
                var item = el.Parent;
                var cityName = item.Attribute("NAME").Value;
                var cityKey = item.Attribute("KEY").Value;
                return new CountryInfo { CityInfo = new CityInfo { Name = cityName, Key = cityKey }, Name = el.Attribute("NAME").Value };
            });
            this._contry2CityDict = new Dictionary<string, string>();
            foreach (var el in this._areaElement.Elements().SelectMany(el => el.Elements()))
            {
                var item = el.Parent;
                var cityName = item.Attribute("NAME").Value;

                var countryName = el.Attribute("NAME").Value;
                // Keeps the first parent for a repeated name, e.g. two elements named X under
                // parents A then B map X to A.
                if (!this._contry2CityDict.ContainsKey(countryName))
                {
                    this._contry2CityDict[countryName] = cityName;
                }
            }
            this._contry2idxCityDict = new Dictionary<string, int>();
            foreach (var el in this._areaElement.Elements().SelectMany(el => el.Elements()))
            {
                var item = el.Parent;
                // index is read from the parent element via val, with 0 passed as the default.
                var idx = item.val<int>("index", 0);

                var countryName = el.Attribute("NAME").Value;
                if (!this._contry2idxCityDict.ContainsKey(countryName))
                {
                    this._contry2idxCityDict[countryName] = idx;
                }
            }
            this._loaded = true;
            return this._loaded;
        }
        public AreaInfoHelper(string path)
        {
            this._path = path;
            // The result is ignored, so a missing path only shows up later as a null _areaElement
            // when a method walks the tree.
            TryLoad();
        }
        /// <summary>
        /// Returns every second-level KEY in document order, grouped by first-level element.
        /// </summary>
        public List<string> GetCities()
        {
            var citylist = new List<string>();
            var provincelist = _areaElement.Elements();
            foreach (var province in provincelist)
            {
                var citylistall = province.Elements();
                foreach (var city in citylistall)
                {
                    citylist.Add(city.Attribute("KEY").Value);
                }
            }
            return citylist;
        }
        public List<string> GetCitiesSort()
        {
            var citylist = new List<string>();
            var provincelist = _areaElement.Elements();
            foreach (var province in provincelist)
            {
                // Sorting happens only within each first-level group; the groups keep document
                // order. OrderBy is stable, so equal index values keep their file order.
                var citylistall = province.Elements().OrderBy(p => p.val<int>("index", 0));
                foreach (var city in citylistall)
                {
                    citylist.Add(city.Attribute("KEY").Value);
                }
            }
            return citylist;
        }
        public List<string> GetCityList()
        {
            var citylist = new List<string>();
            var provincelist = _areaElement.Elements();
            foreach (var province in provincelist)
            {
                var citylistall = province.Elements();
                foreach (var city in citylistall)
                {
                    citylist.Add(city.Attribute("NAME").Value);
                }
            }
            return citylist;
        }
        public List<string> GetCounties(string city)
        {
            // Blank input returns empty without searching. The sibling methods below have no such
            // guard; a null city there simply matches no element.
            if (city.IsNullOrWhiteSpace()) return new List<string>();
            //从文档中查找city节点
            var query = from p in this._areaElement.Elements().SelectMany(el => el.Elements())
                        where p.Attribute("NAME").Value == city
                        select p.Elements();
            // Count() and First() each re-run the query. Only the first second-level element with
            // that NAME is used, so later ones with the same name are never reached.
            if (query.Count() == 0) return new List<string>();
            return query.First().Select(p => p.Attribute("NAME").Value).ToList();
        }

        public List<string> GetCountieskey(string city)
        {
            //从文档中查找city节点
            var query = from p in this._areaElement.Elements().SelectMany(el => el.Elements())
                        where p.Attribute("NAME").Value == city
                        select p.Elements();
            if (query.Count() == 0) return new List<string>();
            return query.First().Select(p => p.Attribute("KEY").Value).ToList();
        }
        /// <summary>
        /// Unlike GetCountieskey, this matches the second-level element by KEY, then returns its
        /// children's KEYs.
        /// </summary>
        public List<string> GetCountiesIdx(string city)
        {
            //从文档中查找city节点
            var query = from p in this._areaElement.Elements().SelectMany(el => el.Elements())
                        where p.Attribute("KEY").Value == city
                        select p.Elements();
            if (query.Count() == 0) return new List<string>();
            return query.First().Select(p => p.Attribute("KEY").Value).ToList();
        }
        public string GetCountyKeyValue(string city, string county)
        {
            //从文档中查找city节点
            var query = from p in this._areaElement.Elements().SelectMany(el => el.Elements())
                        where p.Attribute("NAME").Value == city
                        select p.Elements();
            // An unknown city gives an empty string. A known city with no child named county makes
            // the following First() throw InvalidOperationException.
            if (query.Count() == 0) return "";
            return query.First().Where(p => p.Attribute("NAME").Value == county).Select(p => p.Attribute("KEY").Value).First();
        }
        public List<string> GetContryList(string cityName)
        {
            var query = from p in this._areaElement.Elements().SelectMany(el => el.Elements())
                        where p.Attribute("NAME").Value == cityName
                        select p;
            if (query.Count() == 0) return new List<string>();
            return query.First().Elements().Select(el => el.Attribute("NAME").Value).ToList();
        }

        public class CityInfo
        {
            public string Key { get; set; }
            public string Name { get; set; }
        }
        public class CountryInfo
        {
            public CityInfo CityInfo { get; set; }
            public string Name { get; set; }
        }
        public string GetCityByCityContry(string contry)
        {
            // Looks up by second-level NAME, unlike GetCityByContry, which takes a KEY.
            return this._contry2CityDict.TryGetValue(contry);
        }
        public string GetCityByContry(string contry)
        {
            CountryInfo retVal;
            // The key here is the second-level KEY, so passing a display name returns null.
            if (!this._countiesDict.TryGetValue(contry, out retVal))
            {
                return null;
            }
            return retVal.CityInfo.Name;
        }
        //获取id值
        public int GetIdxByContry(string contry)
        {
            // Returns the parent's index recorded in TryLoad for this second-level NAME.
            return this._contry2idxCityDict.TryGetValue(contry);
        }
    }
    
}
