namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    /// <summary>
    /// One attachment listed on an attachment tab of the performance-filing export window.
    /// </summary>
    public class UploadFileInfo
    {
    }
}
