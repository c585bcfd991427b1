using RaldaZa.Framework;

namespace RaldaZa.Interop.一造二造.WorkSpace
{
    /// <summary>
    /// The environment the program runs in outside program mode.
    /// </summary>
    public class CxErpEnvInit
    {
        /// <summary>
        /// The window type the main window's layout is kept under: Code1640200 in the build model,
        /// Main otherwise.
        /// </summary>
        public enumWindowType DocType
        {
            get { return Static_G1.IsBuildModel() ? enumWindowType.Code1640200 : enumWindowType.Main; }
        }
    }
}
