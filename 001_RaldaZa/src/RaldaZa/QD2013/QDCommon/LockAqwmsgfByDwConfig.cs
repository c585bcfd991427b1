/*
 * Holds one process-wide double that any code may read or overwrite; it starts at 0 and nothing
 * checks the values stored.
 */
namespace RaldaZa.QD2013.QDCommon
{
    public static class LockAqwmsgfByDwConfig
    {
        private static double _lockAqwmsgfByDwKValue;

        static LockAqwmsgfByDwConfig()
        {
        }

        public static double LockAqwmsgfByDwKValue
        {
            get { return _lockAqwmsgfByDwKValue; }
            set { _lockAqwmsgfByDwKValue = value; }
        }
    }
}
