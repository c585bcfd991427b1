namespace RaldaZa.QD2013.Main.Checking
{
    /// <summary>
    /// Sets the model check the next dispatches run under; the last one added holds.
    /// </summary>
    public class DynamicRefUtil
    {
        private static ModelCheck _current = new ModelCheck();

        public static ModelCheck Current
        {
            get { return _current; }
        }

        public void AddModelCheck(ModelCheck modelCheck)
        {
            _current = modelCheck ?? new ModelCheck();
        }
    }
}
