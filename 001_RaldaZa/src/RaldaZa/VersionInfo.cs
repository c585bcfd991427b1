using System.Reflection;

namespace RaldaZa
{
    /// <summary>
    /// The program's company and version as its assembly states them (AssemblyInfo.cs).
    /// </summary>
    public static class VersionInfo
    {
        /// <summary>
        /// The AssemblyCompany of the program; empty when the assembly names none.
        /// </summary>
        public static string CompanyName
        {
            get
            {
                var attribute = typeof(VersionInfo).Assembly.GetCustomAttribute<AssemblyCompanyAttribute>();
                return attribute == null ? string.Empty : attribute.Company;
            }
        }

        /// <summary>
        /// The AssemblyVersion of the program, e.g. "26.9.4.0".
        /// </summary>
        public static string AssemblyVersion
        {
            get { return typeof(VersionInfo).Assembly.GetName().Version.ToString(); }
        }
    }
}
