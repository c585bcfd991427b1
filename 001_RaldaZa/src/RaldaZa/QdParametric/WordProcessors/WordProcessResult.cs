/*
 * Abstract base carrying a Success flag that starts false until set.
 */
namespace RaldaZa.QdParametric.WordProcessors
{
    public abstract class WordProcessResult
    {
        private bool success = false;

        public bool Success
        {
            get { return success; }
            set { success = value; }
        }
    }
}
