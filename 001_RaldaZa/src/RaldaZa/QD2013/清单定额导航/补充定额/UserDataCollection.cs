using RaldaZa.QD2013.Modular;

namespace RaldaZa.QD2013.清单定额导航.补充定额
{
    /// <summary>
    /// What the user's data folders are chosen by: the ration data of the current project type.
    /// </summary>
    public static class UserDataCollection
    {
        private static readonly RationDataDir _currentRationDataDir = new RationDataDir();

        public static RationDataDir CurrentRationDataDir
        {
            get { return _currentRationDataDir; }
        }

        public class RationDataDir
        {
            /// <summary>
            /// The project type (specialty) the program is set to, as the ration navigation reads it; empty when none is set.
            /// </summary>
            public string CurrentGcType
            {
                get { return GlobalData.Configs[SpecialtyResx.Specialtyname] ?? string.Empty; }
            }
        }
    }
}
