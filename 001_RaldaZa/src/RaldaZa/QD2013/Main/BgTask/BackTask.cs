namespace RaldaZa.QD2013.Main.BgTask
{
    /// <summary>
    /// One task of a document's background chain (WorkManager): an initialisation and the method that
    /// does it.
    /// </summary>
    public class BackTask
    {
        private readonly IoDataInitTran _tran;
        private readonly BgTaskMethod _method;
        private readonly bool _isBg;

        /// <param name="isBg">Whether the calculation itself runs in the background too (DoCalcEventArgs.IsBg).</param>
        public BackTask(IoDataInitTran tran, BgTaskMethod method, bool isBg)
        {
            _tran = tran;
            _method = method;
            _isBg = isBg;
        }

        public void Run()
        {
            _method.Run(_tran, _isBg);
        }
    }
}
