/*
 * A market-price consumption line built on HLItem with a read-only code, total and two hash keys;
 * the code and both keys are XmlIgnore, but Total is not.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace RaldaZa.QD2013.Model.工具类.SbHz
{
    //HLItem:工料机(市场价)项目
    [Serializable]
    public class SbItem : HLItem
    {
        [XmlIgnore]
        public override string Code { get; }
        
        public override double Total { get; }
        [XmlIgnore]
        public string HashCode { get; }
        [XmlIgnore]
        public string HashCode2 { get; }
    }
}
