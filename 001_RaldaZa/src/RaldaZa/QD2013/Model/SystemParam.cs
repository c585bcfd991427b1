using System;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A document's calculation settings. With SetFee off, only the fee items named in
    /// SetFeeItem take part when calc states are set (see Element.SetCalced).
    /// </summary>
    [Serializable]
    public class SystemParam
    {
        private bool setFee = true;
        private List<string> setFeeItem = new List<string>();

        /// <summary>
        /// On: every fee item is set; off: the items of SetFeeItem decide.
        /// </summary>
        public bool SetFee
        {
            get { return this.setFee; }
            set { this.setFee = value; }
        }

        /// <summary>
        /// The names of the fee items that SetFee off singles out.
        /// </summary>
        public List<string> SetFeeItem
        {
            get { return this.setFeeItem; }
            set { this.setFeeItem = value ?? new List<string>(); }
        }
    }
}
