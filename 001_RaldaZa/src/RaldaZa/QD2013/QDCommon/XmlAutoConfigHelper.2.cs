/*
 * Abstract generic base over XConfigHelper2 that keeps a path; TConfig must have a public
 * parameterless constructor.
 */
using RaldaZa.Framework.Common;
using RaldaZa.QD2013.QDCommon.Utils;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 自动获取XML文件的处理类。
    /// </summary>
    /// <typeparam name="TConfig"></typeparam>
    public abstract class XmlAutoConfigHelper<TConfig> : XConfigHelper2<TConfig>
                                                where TConfig : new()
    {
        private string _path;
    }
}
