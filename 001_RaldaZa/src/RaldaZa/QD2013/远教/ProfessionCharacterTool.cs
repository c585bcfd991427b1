namespace RaldaZa.QD2013.远教
{
    /// <summary>
    /// Turns a profession (project type) name into the text a folder of the user's templates is named by.
    /// </summary>
    public static class ProfessionCharacterTool
    {
        /// <summary>
        /// The name with the characters a folder name cannot hold replaced by '_' and the spaces around it trimmed;
        /// null gives an empty text.
        /// </summary>
        public static string DealWithProfession(string profession)
        {
            string name = (profession ?? string.Empty).Trim();
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return name;
        }
    }
}
