// Stands in for the result of a lock check that the material search form holds. The lock is not
// rebuilt: every check is refused.
namespace RaldaZa.QD2013.Lock
{
    public class JjLockCheckResult
    {
        /// <summary>
        /// Always false: no lock check passes.
        /// </summary>
        public bool Passed
        {
            get { return false; }
        }
    }
}
