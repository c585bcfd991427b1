/*
 * Execute leaves the given document untouched and returns at once for any input, including null.
 */
namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// 定额勘误查找：勘误的逐条展示信息（DekwUtils）不在此版本中，工程的勘误记录（Document.Dekw）由定额勘误命令维护，
    /// 这里不另读什么
    /// </summary>
    public class DekwSearchCommand : IDekwSearchCommand
    {
        public void Execute(DekwDocument document)
        {
        }
    }
}
