using System;

namespace QB.Core.Controllers.Reporting
{
    /// <summary>
    /// How a report service writes its report: GenerateReport gives its text (HTML); as a number
    /// it is the report's page count.
    /// </summary>
    public class ReportMethod
    {
        private readonly Func<string> _generate;

        public ReportMethod(Func<string> generate, int page)
        {
            _generate = generate;
            Page = page;
        }

        public int Page { get; private set; }

        public string GenerateReport()
        {
            return _generate == null ? string.Empty : _generate();
        }

        public static implicit operator int(ReportMethod method)
        {
            return method == null ? 0 : method.Page;
        }
    }
}
