namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The folders the extraction of a project's data (FyAnalzeVm) works in.
    /// </summary>
    public static class NpschemaHelper
    {
        /// <summary>
        /// The folder, under the program's folder, where the extracted data of saved projects is
        /// kept, one sub-folder per extraction table.
        /// </summary>
        public static string GetQdsave365Path()
        {
            return "qdsave365";
        }
    }
}
