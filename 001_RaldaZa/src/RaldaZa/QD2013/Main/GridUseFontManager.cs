namespace RaldaZa.QD2013.Main
{
    /// <summary>
    /// The font size the document grids use: 1 small, 2 medium, 3 large.
    /// </summary>
    public class GridUseFontManager
    {
        private int _fontSize = 2;

        public int FontSize
        {
            get { return this._fontSize; }
        }

        /// <summary>
        /// Sizes other than 1, 2 and 3 are ignored.
        /// </summary>
        public void SetFontSize(int size)
        {
            if (size >= 1 && size <= 3)
            {
                this._fontSize = size;
            }
        }
    }
}
