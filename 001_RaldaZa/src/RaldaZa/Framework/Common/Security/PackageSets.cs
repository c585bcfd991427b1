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

        /// <summary>
        /// Whether the signed-in user's package database (基础数据库) has been saved; false while
        /// nobody is signed in, so the commands working on it do nothing.
        /// </summary>
        public static bool DatabaseHasSaved
        {
            get { return false; }
        }

        /// <summary>
        /// The signed-in user's bill library (清单库); none while nobody is signed in.
        /// </summary>
        public static string XjQdk
        {
            get { return ""; }
        }

        /// <summary>
        /// The connection to the package database the base-data commands work on.
        /// </summary>
        public static string ZrptConnection { get; set; }

        /// <summary>
        /// The state the package database's last change is recorded under (e.g. 保存修改).
        /// </summary>
        public static string StateInformation { get; set; }

        /// <summary>
        /// The connection string of a project's database: the project's own connection text.
        /// </summary>
        public static string GetConnectionString(string connection)
        {
            return connection;
        }
    }
}
