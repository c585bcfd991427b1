using System;

namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// A piece of work run on an item (a project, ...): what it throws is kept as its error message
    /// instead of ending the caller.
    /// </summary>
    public class QueueWork<T>
    {
        private readonly Func<T, bool> _work;
        private readonly Func<T, object> _key;

        public QueueWork(Func<T, bool> work, Func<T, object> key)
        {
            _work = work;
            _key = key;
        }

        /// <summary>
        /// Why the work did not finish; null when it did.
        /// </summary>
        public string ErrorMessage { get; private set; }

        public bool Process(T item)
        {
            ErrorMessage = null;
            try
            {
                return _work(item);
            }
            catch (Exception exception)
            {
                ErrorMessage = string.Format("{0}: {1}", _key(item), exception.Message);
                return false;
            }
        }
    }
}
