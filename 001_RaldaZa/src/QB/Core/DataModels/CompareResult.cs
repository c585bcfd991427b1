/*
 * Abstract base for the result of comparing two items of type T. It carries the compared pair, a
 * settable validity flag, and a message that callers can either replace or build up one piece at a
 * time.
 */
using System;
using System.Drawing.Printing;

namespace QB.Core.DataModels
{
    [Serializable]
    public abstract class CompareResult<T> : HierarchalDataModelBase
        where T : class
    {
        string _message;
        readonly T _value1;
        readonly T _value2;
        string _comparedCriteria;
        bool _isValid;

        public T Value1
        {
            get { return _value1; }
        }

        public T Value2
        {
            get { return _value2; }
        }

        public string Message
        {
            get { return _message; }
            private set { _message = value; }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        public void SetMessage( string message )
        {
            _message = message;
        }

        /// <summary>
        /// Each new part is joined to the earlier text with " / ", so appending "A" and then "B"
        /// gives "A / B". While no message is set yet, the first append just takes the text as it
        /// is.
        /// </summary>
        public void AppendMessage( string message )
        {
            if ( _message == null )
            {
                _message = message;
                return;
            }
            _message = string.Format( "{0} / {1}", _message, message );
        }

        /// <summary>
        /// The item the result is about (a bill item of the compared document, ...).
        /// </summary>
        public T Value { get; set; }
    }
}
