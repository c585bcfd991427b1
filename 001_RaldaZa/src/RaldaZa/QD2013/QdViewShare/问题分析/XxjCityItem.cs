using System.Collections.Generic;

namespace RaldaZa.QD2013.QdViewShare.问题分析
{
    /// <summary>
    /// A region of the information-price catalogue with its counties.
    /// </summary>
    public class XxjCityItem
    {
        public string City { get; set; }

        public List<string> Countys { get; set; }
    }
}
