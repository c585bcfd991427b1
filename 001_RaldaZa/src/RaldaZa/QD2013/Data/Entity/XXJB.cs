/*
 * Serializable row object made only of auto-properties, with no logic; the nullable int and
 * decimal properties let a missing database value stay distinct from zero, while Weight, SumWeight
 * and isPjj default to 0 and false.
 */
using System;

namespace RaldaZa.QD2013.Data.Entity
{
    [Serializable]
    public class XXJB
    {
        public int ID { get; set; }
        public int? CLLBID { get; set; }

        public int? SortID { get; set; }

        public string CLBH { get; set; }

        public string JGM { get; set; }

        public string CLMC { get; set; }

        public string CLDW { get; set; }

        public string CLGG { get; set; }

        public decimal? CLDJ { get; set; }

        public string FDJ { get; set; }

        public string LBMC { get; set; }

        public string CLLB { get; set; }

        public string PYM { get; set; }

        public string qkbm { get; set; }

        public string BZ { get; set; }

        /// <summary>
        /// 人材机编号
        /// </summary>
        public string rclbh { get; set; }

        /// <summary>
        /// 配比
        /// </summary>
        public string pp { get; set; }

        public decimal? bhscldj { get; set; }

        public string bhsFDJ { get; set; }

        public int? Idx { get; set; }

        /// <summary>
        /// Non-nullable, unlike CLDJ and bhscldj, so Weight and SumWeight always hold a number, 0
        /// when never set.
        /// </summary>
        public decimal Weight { get; set; }

        public decimal SumWeight { get; set; }

        public bool isPjj { get; set; }
    }
}
