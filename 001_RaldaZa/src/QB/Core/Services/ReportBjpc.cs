using System;
using System.Collections.Generic;
using QB.Core.DataModels;

namespace QB.Core.Services
{
    /// <summary>
    /// 标价偏差: the report of the bidders' price deviations.
    /// </summary>
    [Serializable]
    public class ReportBjpc
    {
        public ReportBjpc(QbReportOptions options, List<Bjpc> bjpcs)
        {
            Options = options;
            Bjpcs = bjpcs;
        }

        public QbReportOptions Options { get; private set; }

        public List<Bjpc> Bjpcs { get; private set; }
    }
}
