using System.Xml.Linq;

namespace RaldaZa.Framework.Core
{
    /// <summary>
    /// 自己写出字符串表述的对象(XDocSerializerUtils.XWriteToString 先用它)
    /// </summary>
    public interface IWriterString
    {
        string WriteToString();
    }

    /// <summary>
    /// 自己从 XElement 读入的对象(XDocSerializerUtils.XReadFromXElement 先用它)
    /// </summary>
    public interface ICanReadFromXml
    {
        bool ReadFrom(XElement element);
    }

    /// <summary>
    /// 自己从字符串读入的对象(XDocSerializerUtils.XReadFromString 先用它)
    /// </summary>
    public interface IReadFromString
    {
        bool ReadFromString(string str);
    }
}
