using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.DataProcess
{
    /// <summary>
    /// One ration read for navigation.
    /// </summary>
    public class RationItem
    {
        public RationData Data { get; set; }
        /// <summary> 定额编号 </summary>
        public string RationNO { get; set; }
        /// <summary> 1 when the ration is chosen </summary>
        public int IsSelected { get; set; }
        /// <summary> the template the ration was taken from </summary>
        public RaldaZa.QD2013.TemplateCenter.TemplateInfoItem TempInfo { get; set; }
    }

    /// <summary>
    /// Reads the rations given by code into navigation items, in their order.
    /// </summary>
    public class RationItemReader
    {
        private readonly Document _document;
        private readonly Dictionary<string, RationData> _rationDatas;

        public RationItemReader(Document document, Dictionary<string, RationData> rationDatas)
        {
            this._document = document;
            this._rationDatas = rationDatas;
        }

        public List<RationItem> ReadRationList()
        {
            List<RationItem> items = new List<RationItem>();
            foreach (RationData data in this._rationDatas.Values)
            {
                items.Add(new RationItem { Data = data });
            }
            return items;
        }
    }
}
