namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// The general kind of a file (as a saved template records it).
    /// </summary>
    public enum GeneralFileType
    {
        Other = 0,
        Text = 1,
        Archive = 2,
        Office = 3,
        Image = 4
    }
}
