/*
 * Context class that holds an IAnalyzeString strategy in a private field.
 */
using RaldaZa.QD2013.Data.Resources.DAL;

namespace RaldaZa.QD2013.Data.Resources.ComposeResource
{
    /// <summary>
    /// 定义了文字处理的上线文
    /// 使用不同的数据库模型合成
    /// 增加了数据库模型灵活
    /// </summary>
    public class AnalyzeStringContext
    {
        private IAnalyzeString _analyzeString;
    }
}
