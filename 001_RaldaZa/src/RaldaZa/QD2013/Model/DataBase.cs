namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Flags of the program's working data, shared by the whole program.
    /// </summary>
    public sealed class DataBase
    {
        public static DataBase Instance { get; } = new DataBase();

        private DataBase()
        {
        }

        /// <summary>
        /// Set while fee lists are merged, so that the changes made meanwhile are treated as one.
        /// </summary>
        public bool IsTempShield { get; set; }

        /// <summary>
        /// 换算 flag: while set, copying a quota takes over the conversion log of the copy.
        /// </summary>
        public bool hstm { get; set; }
    }
}
