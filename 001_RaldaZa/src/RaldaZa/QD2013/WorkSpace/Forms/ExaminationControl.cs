namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// The kinds of check of a project, by their id.
    /// </summary>
    public class ExaminationControl
    {
        private static readonly ExaminationControl _instance = new ExaminationControl();

        public static ExaminationControl Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The kind of check of the id (its name).
        /// </summary>
        public string CreateExamineType(string id)
        {
            return id;
        }
    }
}
