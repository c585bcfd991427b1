using System;

namespace RaldaZa.Framework.AppManager
{
    /// <summary>
    /// One usage record (an action and the process stage it reached) for the sign service.
    /// </summary>
    public class ActionProcess
    {
        /// <summary>
        /// The lock card id of the machine.
        /// </summary>
        public String FileNumber { get; set; }

        /// <summary>
        /// The program's folder.
        /// </summary>
        public String Rose { get; set; }

        public String RootFlag { get; set; }

        public int ActionCode { get; set; }

        public String ActionName { get; set; }

        public String ActionId { get; set; }

        public String ActionRand { get; set; }

        public DateTime ActionTime { get; set; }

        public String ProcessName { get; set; }

        public String ProcessStage { get; set; }

        public String ProcessId { get; set; }

        public String ProcessRand { get; set; }
    }
}
