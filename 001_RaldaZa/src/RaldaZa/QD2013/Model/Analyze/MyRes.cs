/*
 * Maps a group name to one of the document's element collections and yields those elements one at
 * a time. Because GetElements is an iterator, the collections are read only when the result is
 * enumerated, so the result reflects the document as it is at that moment.
 */
using System.Collections.Generic;

namespace RaldaZa.QD2013.Model.Analyze
{
    /// <summary>
    /// 资源集合叶子节点定义
    /// </summary>
    public class MyRes : IMyEnumerable
    {
        private Document _document;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="document"></param>
        public MyRes(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// 获得指定分组的所有单位工程
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public IEnumerable<Element> GetElements(string group)
        {
            // The group is lowercased before comparison, so a case label matches only if its text
            // is lowercase. An unrecognized group yields an empty sequence, and a null group
            // throws when enumeration starts rather than at the call.
            switch (group.ToLower())
            {
                case AnalzeCLGC.GROUP_TYPE_DXGC:
                    {
                        foreach (var col in _document.Dxgcs)
                            yield return col;
                        break;
                    }

                case AnalzeCLGC.GROUP_TYPE_DWGC:
                    {
                        foreach (var col in _document.Dwgcs)
                            yield return col;
                        break;
                    }


                case AnalzeCLGC.GROUP_TYPE_FXGC:
                    {
                        foreach (var col in _document.Fxgcs)
                            yield return col;
                        break;
                    }

                // This label yields the same XmList as the GROUP_TYPE_XM case below.
                case "者xm":

                    {
                        foreach (var col in _document.XmList)
                            yield return col;
                        break;
                    }
                case AnalzeCLGC.GROUP_TYPE_XM:

                    {
                        foreach (var col in _document.XmList)
                            yield return col;
                        break;
                    }
                case AnalzeCLGC.GROUP_TYPE_RGF:
                    {
                        foreach (var col in _document.RgfList)
                            yield return col;
                        break;
                    }

                case AnalzeCLGC.GROUP_TYPE_CLF:
                    {
                        foreach (var col in _document.ClfList)
                            yield return col;
                        break;
                    }

                case AnalzeCLGC.GROUP_TYPE_JXF:
                    {
                        foreach (var col in _document.JxfList)
                            yield return col;
                        break;
                    }
            }
        }
    }
}
