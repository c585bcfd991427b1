using System;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.Main.BgTask
{
    /// <summary>
    /// How a background task does its work: through the data provider's background calculation.
    /// </summary>
    public class BgTaskMethod
    {
        private readonly IDataProvider _dataProvider;

        public BgTaskMethod(IDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
        }

        /// <summary>
        /// Calculates the document of the initialisation; the result is waited for.
        /// </summary>
        public void Run(IoDataInitTran tran, bool isBg)
        {
            IAsyncResult result = _dataProvider.DoCalcDocumentBackground(new DoCalcEventArgs(tran.Document, 2) { IsBg = isBg });
            if (result != null)
            {
                result.AsyncWaitHandle.WaitOne();
            }
        }
    }
}
