/*
 * Holds one outcome of a business review comparison. It keeps a pass flag, the two compared
 * values, report data, a message and a type name. It is optionally tied to the BidderResult it
 * belongs to. Each setter raises PropertyChanged through DataModelBase so listeners see the
 * change.
 */
using RaldaZa.QD2013.Model;
using QB.Core.Base;
using QB.Core.DataModels;
using QB.Core.DataModels.Reporting;

namespace RaldaZa.QD2013.QdViewShare.费用项调整.DataModels.商务评审
{
    public class CompareResult : DataModelBase
    {
        /// <summary>
        /// Set only by the constructor that takes a BidderResult. The parameterless constructor
        /// leaves it null.
        /// </summary>
        readonly BidderResult _bidderResult;

        bool _isValid;
        object _value1;
        object _value2;

        IReportData _data;
        string _message;

        string _resultTypeName;

        public CompareResult()
        {
        }

        public CompareResult(BidderResult bidderResult)
        {
            this._bidderResult = bidderResult;
        }

        public BidderResult BidderResult => _bidderResult;


        [TypeConvert]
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

        [TypeConvert]
        public object Value1
        {
            get => _value1;
            set
            {
                if (_value1 != value)
                {
                    _value1 = value;
                    RaisePropertyChanged(nameof(Value1));
                }
            }
        }

        public object Value2
        {
            get => _value2;
            set
            {

                // object.Equals compares by value, so setting a boxed 5 over a boxed 5 raises no
                // notification.
                if (!Equals(_value2, value))
                {
                    _value2 = value;
                    RaisePropertyChanged(nameof(Value2));
                }
            }
        }

        public IReportData Data
        {
            get => _data;
            set
            {
                // Compares references, so a different IReportData object always raises a
                // notification.
                if (_data != value)
                {
                    _data = value;
                    RaisePropertyChanged(nameof(Data));
                }
            }
        }

        [TypeConvert]
        public string Message
        {
            get => _message;
            set
            {
                if (_message != value)
                {
                    _message = value;
                    RaisePropertyChanged(nameof(Message));
                }
            }
        }

        public string ResultTypeName
        {
            get => _resultTypeName;
            // Raises a notification on every set, even when the name is unchanged.
            set
            {
                _resultTypeName = value;
                RaisePropertyChanged(nameof(ResultTypeName));
            }
        }
    }
}
