using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 换算方案: the document's current conversion scheme.
    /// </summary>
    public abstract class Hcfa
    {
        private readonly HcfaDataProperty _dataProperty = new HcfaDataProperty();

        public HcfaDataProperty DataProperty
        {
            get { return _dataProperty; }
        }
    }

    /// <summary>
    /// The scheme's data.
    /// </summary>
    public class HcfaDataProperty
    {
        private readonly Dictionary<string, double> _zzjssz = new Dictionary<string, double>();

        /// <summary>
        /// 注追计算数字: the scheme's numbers by name; a number named by a material's source id
        /// (RelaSourceId) is that material's price.
        /// </summary>
        public Dictionary<string, double> 注追计算数字
        {
            get { return _zzjssz; }
        }
    }

    /// <summary>
    /// 换算方案信息: the switches of the unit-price analysis, 1 to analyse a material's price from
    /// its composition for 项目 (GDJXSF) and for 措施项目 (CSJXSF).
    /// </summary>
    public class HcfaInfo : Hcfa
    {
        public int GDJXSF { get; set; }

        public int CSJXSF { get; set; }
    }

    /// <summary>
    /// 换算方案表: a scheme kept as a table of the items' prices.
    /// </summary>
    public class HCFATable : Hcfa
    {
    }
}
