namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// The client of the material-information server; its service answers from the local library
    /// (MaterialInfoService).
    /// </summary>
    public class BllControllerSoap
    {
        public MaterialInfoService Service { get; } = new MaterialInfoService();
    }
}
