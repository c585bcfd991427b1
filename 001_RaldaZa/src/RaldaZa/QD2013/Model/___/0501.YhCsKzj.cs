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
    }
}
