/*
 * A MEF-exported options holder carrying one flag, IsCommandMode, which is false until set.
 */
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;

namespace QB.Core.Services
{
    [Export]
    [ComVisible(false)]
    public class EvaluationOptions
    {
        private bool isCommandMode;

        public bool IsCommandMode {
            get {
                return this.isCommandMode;
            }
            set {
                this.isCommandMode = value;
            }
        }

        public EvaluationOptions()
        {

        }
    }
}
