namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// One file of a precast component kind (BaseInfo.World): its title, its file name and its sort number.
    /// </summary>
    public class BaseInfoFile
    {
        public string bt { get; set; }

        public string fileName { get; set; }

        public string filesort { get; set; }
    }
}
