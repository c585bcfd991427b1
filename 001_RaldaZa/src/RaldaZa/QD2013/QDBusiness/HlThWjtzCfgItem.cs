/*
 * Plain mutable record that pairs a source entry (SrcBh, SrcMc, SrcGg, SrcHl) with a replacement
 * entry (RepBh, RepMc, RepGg, RepHl), plus a DeFw string. Each property only reads or writes its
 * backing field, with no checks.
 */
namespace RaldaZa.QD2013.QDBusiness
{
    public class HlThWjtzCfgItem
    {
        private string deFw;
        public string DeFw
        {
            get { return deFw; }
            set { deFw = value; }
        }
        private string srcBh;
        public string SrcBh
        {
            get { return srcBh; }
            set { srcBh = value; }
        }
        private string srcMc;
        public string SrcMc
        {
            get { return srcMc; }
            set { srcMc = value; }
        }
        private string srcGg;
        public string SrcGg
        {
            get { return srcGg; }
            set { srcGg = value; }
        }
        /// <summary>
        /// An unset double stays 0 and an unset string stays null, so a missing value cannot be
        /// told apart from a real zero.
        /// </summary>
        private double srcHl;
        public double SrcHl
        {
            get { return srcHl; }
            set { srcHl = value; }
        }
        private string repBh;
        public string RepBh
        {
            get { return repBh; }
            set { repBh = value; }
        }
        private string repMc;
        public string RepMc
        {
            get { return repMc; }
            set { repMc = value; }
        }
        private string repGg;
        public string RepGg
        {
            get { return repGg; }
            set { repGg = value; }
        }
        private double repHl;
        public double RepHl
        {
            get { return repHl; }
            set { repHl = value; }
        }
    }
}
