/*
 * Serves as the base for typed comparison results over a pair of reference values fixed at
 * construction. Its message and validity flag raise PropertyChanged only when they change.
 * Location records where the pair stands.
 */
using System.Diagnostics.CodeAnalysis;
using RaldaZa.QD2013.Model;
using QB.Core.DataModels;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审
{

    public abstract class CompareResult<T> : HierarchalDataModelBase
        where T : class
    {
        readonly T _value1;

        readonly T _value2;

        string _message;

        bool _isValid;

        /// <summary>
        /// Leaves both compared values null for good, since they are readonly.
        /// </summary>
        protected CompareResult()
        {
        }

        /// <summary>
        /// The pair compared; either side may be missing.
        /// </summary>
        protected CompareResult(T value1, T value2)
        {
            _value1 = value1;
            _value2 = value2;
        }

        public T Value1 => _value1;


        public T Value2 => _value2;

        public string Message
        {
            get => _message;
            // The private setter means the message changes only through SetMessage or
            // AppendMessage.
            private set
            {
                if (_message != value)
                {
                    _message = value;
                    RaisePropertyChanged(nameof(Message));
                }
            }
        }

        public bool IsValid
        {
            get => _isValid;
            set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    RaisePropertyChanged(nameof(IsValid));
                }
            }
        }

        public void SetMessage(string message)
        {
            Message = message;
        }

        public void AppendMessage(string message)
        {
            // Appends with no separator. A null message plus "a" gives "a", and then adding "b"
            // gives "ab".
            Message += message;
        }

        /// <summary>
        /// Where the compared pair stands, for locating it; null until a comparison sets it.
        /// </summary>
        public XmItemLocationInfo Location { get; set; }
    }


}
