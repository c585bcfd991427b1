using QB.Fx;
using QB.Model;
using System.Windows.Threading;

namespace QB.Core.Services
{
    /// <summary>
    /// Only Isvalid raises change notification; changing Name, Bidder or Errors after construction
    /// leaves bound views stale.
    /// </summary>
    public class ValidationResult : BindableBase
    {
        public ValidationResult(string name, Bidder bidder, bool isvalid, int errors)
        {
            Name = name;
            Bidder = bidder;
            Isvalid = isvalid;
            Errors = errors;
        }
        public ValidationResult()
        {
        }

        /// <summary>
        /// A finding given as its message alone.
        /// </summary>
        public ValidationResult(string message)
        {
            Message = message;
        }

        /// <summary>
        /// Where the finding is (an item's path, a check's name) and what it says.
        /// </summary>
        public string Code { get; set; }

        public string Message { get; set; }

        private bool _Isvalid;

        public string Name { get; set; }

        public Bidder Bidder { get; set; }
        public bool Isvalid
        {
            get { return _Isvalid; }
            set
            {
                _Isvalid = value;
                OnPropertyChanged(nameof(Isvalid));
            }
        }

        public int Errors { get; set; }
    }
}
