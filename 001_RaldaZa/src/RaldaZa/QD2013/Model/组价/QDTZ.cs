namespace RaldaZa.QD2013.Model.组价
{
    /// <summary>
    /// 清单调整
    /// </summary>
    public class QDTZ
    {
        /// <summary>
        /// 调整
        /// </summary>
        private string tz;

        /// <summary>
        /// 调整
        /// </summary>
        public string TZ {
            get
            {
                // A null field is replaced with an empty string on read, so TZ never returns null,
                // even after TZ is set to null.
                if (this.tz == null)
                    this.tz = string.Empty;
                return this.tz;
            }
            set { this.tz = value; }
        }

        /// <summary>
        /// 清单调整构造
        /// </summary>
        /// <param name="tz">调整</param>
        public QDTZ(string tz)
        {
            this.TZ = tz == null ? "" : tz;
        }
    }
}
