/*
 * Carries the fields GetAutoHsMsg copies for one matched group. Value reads DeOrXmtzValue, so
 * overwriting DeOrXmtzValue with a computed number changes what Value returns.
 */
namespace RaldaZa.QD2013.QdViewShare
{
    public class AutoHsFilterInfo
    {
        public string AttachHs { get; set; }

        public string AttachXmtz { get; set; }

        public string ErrorMsg { get; set; }
        
        public string Value
        {
            get
            {
                return this.DeOrXmtzValue;
            }
        }

        public string SpareValue { get; set; }
        
        public string DeOrXmtzValue { get; set; }

        public string ConsultValue { get; set; }

        public string Mc { get; set; }
    }
}
