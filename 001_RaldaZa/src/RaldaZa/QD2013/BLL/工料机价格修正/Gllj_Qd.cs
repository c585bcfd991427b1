namespace RaldaZa.QD2013.BLL.工料机价格修正
{
    /// <summary>
    /// Price corrections of labour, materials and machines (工料机价格修正) of the bill of quantities.
    /// </summary>
    public static class Gllj_Qd
    {
        /// <summary>
        /// Writes the corrections made for all projects to the project saved as filename. The program
        /// keeps no corrections for all projects (none are made anywhere), so nothing is written.
        /// </summary>
        public static void SaveToFileFromProjectGlobal(string filename)
        {
        }
    }
}
