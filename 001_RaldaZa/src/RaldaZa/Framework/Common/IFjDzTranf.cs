using System.Xml.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// 数据交换文件（福建电子标书等）转换器：由交换文件的 XML 根元素生成单位工程文档。
    /// 各版本（2008、2016、2017、2024、国家标准 xml、广联达、计价2013）各有实现。
    /// </summary>
    public interface IFjDzTranf
    {
        Document GenerateDocument(XElement element);
    }
}
