namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 整个工作簿的文件包
    /// </summary>
    public class JPackage : JPackageBase
    {
        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
        } 
        
    }
}
