/*
 * Holds a code (BH) and a name (MC) as a plain value pair; each property reads and writes its own
 * field unchanged.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using RaldaZa.QD2013.Model.工具类;
using RaldaZa.QD2013.Model.材料;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// As a struct it is copied on assignment, so setting BH or MC on a copy leaves the original as
    /// it was.
    /// </summary>
    public struct JzzjQdFa
    {
        private string bh;
        private string mc;

        public string BH
        {
            get { return bh; }
            set { bh = value; }
        }

        public string MC
        {
            get { return mc; }
            set { mc = value; }
        }
    }
}
