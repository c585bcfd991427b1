using System.Xml.Linq;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Registers configuration files and loads them on demand.
    /// </summary>
    public interface IConfigRw
    {
        /// <summary>
        /// 添加文件配置。
        /// </summary>
        /// <param name="file"></param>
        /// <param name="isSys">系统文件，还是用户文件，影响到加载条件。</param>
        void AddConfigFile(string file, bool isSys);

        /// <summary>
        /// 尝试加载配置。
        /// 若已存在配置直接返回，否则尝试加载配置文件。
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        XElement TryLoad(string file);
    }
}
