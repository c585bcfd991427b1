using System;
using System.Collections.Generic;

namespace QB.Main.Modules.Domain
{
    /// <summary>
    /// 评标步骤: a step of the report with the evaluation items it shows; IsBidder steps are made
    /// per bidder, under the bidder's name.
    /// </summary>
    public class EvalStep
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public bool IsBidder { get; set; }

        public byte CheckType { get; set; }

        public List<EvalItem> EvalConfigs { get; set; } = new List<EvalItem>();
    }
}
