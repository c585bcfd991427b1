namespace RaldaZa.QD2013
{
    /// <summary>
    /// The program's texts by key. No language table ships with the program, so a key stands for
    /// its own text.
    /// </summary>
    public static class Lang
    {
        public static string _(string key)
        {
            return key;
        }
    }
}
