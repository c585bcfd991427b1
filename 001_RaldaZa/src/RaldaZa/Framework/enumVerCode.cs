namespace RaldaZa.Framework
{
    /// <summary>
    /// The version of the system the installation is set up as.
    /// </summary>
    public enum enumVerCode
    {
        标准系统 = 0,
        一通系统 = 1,
    }
}
