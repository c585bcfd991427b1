/*
 * Carries the item key and the feature text into a feature analyser.
 */
namespace RaldaZa.QdParametric
{
    public class QdtzAnalyseContext
    {
        readonly string _qdtz;
        readonly string _qdybh;
        public QdtzAnalyseContext(string qdybh, string qdtz)
        {
            this._qdybh = qdybh;
            this._qdtz = qdtz;
        }

        public string Qdybh => this._qdybh;

        public string Qdtz => this._qdtz;

        /// <summary>
        /// Always returns true, so QdtzAnalyser.Analyze never fails at validation.
        /// </summary>
        public bool Validate() {
            return true;
        }
    }
}
