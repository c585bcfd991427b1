/*
 * Keeps one settings object per workspace in a static map; it is created on the first request and
 * the same object is returned afterwards.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.WorkSpace.Forms.材料指引
{
    /// <summary>
    /// 材料指引窗口's calculation settings of a workspace: one per workspace.
    /// </summary>
    public class CalcController
    {
        private static readonly Dictionary<IDocumentWorkspace, CalcController> _controllers = new Dictionary<IDocumentWorkspace, CalcController>();

        /// <summary>
        /// The workspace is the dictionary key, so it must not be null. Two calls with the same
        /// workspace share one controller and its RateCoef.
        /// </summary>
        public static CalcController Instance(IDocumentWorkspace workspace)
        {
            CalcController controller;
            if (!_controllers.TryGetValue(workspace, out controller))
            {
                controller = new CalcController();
                _controllers[workspace] = controller;
            }
            return controller;
        }

        /// <summary>材料用量系数（窗口的“默认数量”），1 without a setting.</summary>
        public double RateCoef { get; set; } = 1;
    }
}
