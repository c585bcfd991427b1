// ReSharper disable once CheckNamespace
namespace RaldaZa.QD2013.Data.Core.Common
{

    /// <summary>
    /// Holds combo-box data text in one static field shared across the process.
    /// </summary>
    public class ComboxDataBll
    {
        public static string ComboxDataStrs;
    }
}
