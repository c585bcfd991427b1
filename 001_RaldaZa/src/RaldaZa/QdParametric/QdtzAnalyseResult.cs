/*
 * The outcome of feature analysis. Since the constructor and setters are private, it can be
 * created only through Fail or Succeed.
 */
using System.Collections.Generic;

namespace RaldaZa.QdParametric
{
    public class QdtzAnalyseResult
    {
        bool success;
        Dictionary<string, string> props;
        /// <summary>
        /// A failed result has Properties set to null, and AnalyzeQdtz returns that null unchanged.
        /// </summary>
        public static QdtzAnalyseResult Fail() {
            return new QdtzAnalyseResult
            {
                Success = false
            };
        }

        /// <summary>
        /// The dictionary is stored as the same reference the caller passes in.
        /// </summary>
        public static QdtzAnalyseResult Succeed(Dictionary<string, string> props) {
            return new QdtzAnalyseResult
            {
                Success = true,
                Properties = props
            };
        }

        private QdtzAnalyseResult() {

        }
        public bool Success { get => this.success; private set => this.success = value; }
        public Dictionary<string, string> Properties { get => this.props; private set => this.props = value; }
    }
}
