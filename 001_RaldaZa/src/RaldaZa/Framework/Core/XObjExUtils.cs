/*
 * Deep-clones an object by writing it to plain XML text and reading a new instance of the static
 * type T back; a failed write yields null.
 */
#region  Name Scape

using System.Xml.Serialization;

#endregion
namespace RaldaZa.Framework.Core
{
    public static class XObjExUtils
    {
        #region 基于对象保存与读取实现的深克隆操作。

        public static T CloneIt<T>(this T obj, bool isBigObj = false) where T : class
        {
            return (RaldaZa.Framework.Core.XDocSerializerUtils.XReadFromString(obj.XWriteToString(false, false), false, null, typeof(T)) as T);
        }

        #endregion
    }
}
