namespace RaldaZa.Framework.Common.Security
{
    /// <summary>
    /// What the sign-in tells about the user now working (stand-in: the program keeps no signed-in user,
    /// so none is an administrator).
    /// </summary>
    public static class PackageSets
    {
        /// <summary>
        /// Whether the signed-in user is an administrator; false while nobody is signed in.
        /// </summary>
        public static bool LoginUserIsAdmin
        {
            get { return false; }
        }
    }
}
