/*
 * Implements ISqlSegmentBuilder around a readonly string-to-string dictionary.
 */
namespace RaldaZa.QD2013.Report.GenerateData
{
    using System.Collections.Generic;

    public class SqlSegmentBuilder : ISqlSegmentBuilder
    {
        private readonly Dictionary<string, string> kvp;
    }
}
