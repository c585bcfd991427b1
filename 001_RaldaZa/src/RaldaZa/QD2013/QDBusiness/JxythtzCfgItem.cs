/*
 * Holds one parsed configuration row. DoExecWjtz matches Bh against item BH, writes RepDj into DJ
 * and XS into the 显示系数 field, and copies MC and GG into the item.
 */
namespace RaldaZa.QD2013.QDBusiness
{
    public class JxythtzCfgItem
    {
        private string bh;
        public string Bh
        {
            get { return bh; }
            set { bh = value; }
        }
        private double repDj;
        public double RepDj
        {
            get { return repDj; }
            set { repDj = value; }
        }
        private double xS;
        public double XS
        {
            get { return xS; }
            set { xS = value; }
        }
        /// <summary>
        /// An MC equal to 粘结剂 takes the else branch in DoExecWjtz.
        /// </summary>
        private string mC;
        public string MC
        {
            get { return mC; }
            set { mC = value; }
        }

        private string gG;
        public string GG
        {
            get { return gG; }
            set { gG = value; }
        }
    }
}
