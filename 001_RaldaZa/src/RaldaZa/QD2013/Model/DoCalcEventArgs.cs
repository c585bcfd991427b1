using System;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// A request to calculate a document: the calculation's mode flags, whether the data is
    /// calculated (CalcData, default yes) and whether it runs in the background (IsBg, default yes).
    /// </summary>
    public class DoCalcEventArgs : EventArgs
    {
        public DoCalcEventArgs(Document document, int calcMode)
        {
            this.Document = document;
            this.CalcMode = calcMode;
            this.CalcData = true;
            this.IsBg = true;
        }

        public Document Document { get; private set; }

        public int CalcMode { get; private set; }

        public bool CalcData { get; set; }

        public bool IsBg { get; set; }
    }
}
