using System;

namespace RaldaZa.QD2013.Model.控制价
{
    /// <summary>
    /// Marked Serializable so it can go through binary serialization with its owning element list.
    /// </summary>
    [Serializable]
    public class YhCsKzj : Element
    {
        #region YhCsKzj

        private string bl;

        public string Bl
        {
            get { return bl; }
            set { bl = value; }
        }

        private double kzj;

        public double Kzj
        {
            get { return kzj; }
            set { kzj = value; }
        }

        #endregion

        // Plain values the callers read and write; each keeps the value last set.
        public bool ZDSGFZJF { get; set; }
        public bool _IsClearBydbService { get; set; }

        /// <summary>Who set the amount last (用户 or 自动).</summary>
        public YhS.YhKzjDirty Dirty { get; set; }

        /// <summary>How the amount is spread over the bills (分摊方法).</summary>
        public YhS.YhDfffBl DFFF { get; set; }

        /// <summary>The range the amount is worked out over.</summary>
        public YhcsJSFW KZJJSFW { get; set; }

        /// <summary>The kind of base (基准类型).</summary>
        public JZLX JZLX { get; set; }
    }
}
