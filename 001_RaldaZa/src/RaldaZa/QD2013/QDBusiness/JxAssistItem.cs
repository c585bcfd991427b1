/*
 * Plain data holder pairing a name and a double value with a material number string and the
 * IMaterialData object it refers to. Every property is a simple get or set with no checks, so null
 * names and objects pass through unchanged.
 */
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.PrjCalc;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 机械人材机辅助项
    /// </summary>
    public class JxAssistItem
    {
        private string _name;
        private double _value;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Backed by a double field, so it reads 0 until assigned.
        /// </summary>
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// 辅助项对应的工料机原编号
        /// </summary>
        public string clybh { get; set; }

        /// <summary>
        /// 辅助项对应的工料机
        /// </summary>
        public IMaterialData JObj { get; set; }
    }
}
