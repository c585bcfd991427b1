/*
 * Wraps the exchange XML built from a document, so code holding only an XElement can get back to
 * its document, unit project and attributes. Register records in a weak table which document an
 * XDocument came from; AsDocument and GetDocument read that record back, and GetDwgc walks up to
 * the nearest Dwgc element. XDwgcStatistic groups material rows by code, name, spec and unit.
 * XMLFileWriter appends rows to a named table in a file beside the document, numbering them after
 * the highest Index already there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using RaldaZa.QD2013.Model.材料;

namespace RaldaZa.QD2013.Model.工具类
{
    /// <summary>
    /// 文档的交换 XML（Document.GetDwgcElements 所建）：根元素 Dwgcs，每个单位工程一个 Dwgc 元素（Name、TempIndex 属性），
    /// 其下为材料各部分（ZLCLInfos、ZGCLInfos、JJCLInfos）
    /// </summary>
    public class XDwgcDocument
    {
        /// <summary>
        /// Weakly keyed on the XDocument, so a registration does not keep the XML alive once it is
        /// dropped.
        /// </summary>
        private static readonly ConditionalWeakTable<XDocument, Document> _documents = new ConditionalWeakTable<XDocument, Document>();

        public XDwgcDocument(Document document, XElement root)
        {
            Document = document;
            Root = root;
        }

        public Document Document { get; }

        public XElement Root { get; }

        /// <summary>
        /// 文档的文件；没有文件时为空串
        /// </summary>
        public string FilePath
        {
            // Gives an empty string, never null, both when there is no document and when its file
            // name is null.
            get { return Document?.FileName ?? ""; }
        }

        /// <summary>
        /// 工程的属性（根元素的属性）
        /// </summary>
        public Dictionary<string, string> GetStaticProperties()
        {
            return Root.GetStaticProperties();
        }

        /// <summary>
        /// 记下交换 XML 属于哪个文档
        /// </summary>
        internal static void Register(XDocument xDocument, Document document)
        {
            // Removing first lets a second Register for the same XDocument replace its document,
            // where Add alone would throw on the existing key.
            _documents.Remove(xDocument);
            _documents.Add(xDocument, document);
        }

        internal static Document Find(XDocument xDocument)
        {
            Document document;
            // Null or unregistered XML gives null.
            return xDocument != null && _documents.TryGetValue(xDocument, out document) ? document : null;
        }
    }

    /// <summary>
    /// 交换 XML 中的单位工程元素：TempIndex 为临时文件的序号（0 为当前工程文件）
    /// </summary>
    public class XDwgcElement
    {
        public XDwgcElement(XElement element)
        {
            Element = element;
        }

        public XElement Element { get; }

        public int TempIndex
        {
            // A missing element, a missing attribute or non-integer text all read as 0, the same
            // value as the current project file.
            get { return MathUtils.GetIntNoeof(Element?.Attribute("TempIndex")?.Value); }
        }

        public XAttribute Attribute(XName name)
        {
            return Element?.Attribute(name);
        }
    }

    /// <summary>
    /// 单位工程的一行加工材料（XML 形式），带计算中的临时值（已检出的来源等）
    /// </summary>
    public class DwgcSourceXElement : XElement
    {
        /// <summary>
        /// Built with the XElement copy constructor, so changes to this row do not reach the
        /// element it was made from.
        /// </summary>
        public DwgcSourceXElement(XElement other) : base(other)
        {
        }

        /// <summary>
        /// Each row gets its own tag, created along with the row.
        /// </summary>
        public ElementTempTag tempTag { get; } = new ElementTempTag();
    }

    public static class XDwgcExtensions
    {
        /// <summary>
        /// 交换 XML 所属的文档；不是 GetDwgcElements 所建时为 null
        /// </summary>
        public static Document AsDocument(this XDocument xDocument)
        {
            return XDwgcDocument.Find(xDocument);
        }

        /// <summary>
        /// 元素所在的交换 XML 及其文档
        /// </summary>
        public static XDwgcDocument GetDocument(this XElement element)
        {
            var xDocument = element.Document;
            // For an element that is not in an XDocument, the root is its topmost ancestor and the
            // document is null.
            return new XDwgcDocument(xDocument.AsDocument(), xDocument?.Root ?? element.AncestorsAndSelf().Last());
        }

        /// <summary>
        /// 元素所在的单位工程（最近的 Dwgc 元素）
        /// </summary>
        public static XDwgcElement GetDwgc(this XElement element)
        {
            // AncestorsAndSelf starts at the element itself, so a Dwgc element is its own unit
            // project; with no Dwgc above, the wrapper holds null and TempIndex reads 0.
            return new XDwgcElement(element.AncestorsAndSelf(nameof(Dwgc)).FirstOrDefault());
        }

        /// <summary>
        /// 元素的属性，按属性名
        /// </summary>
        public static Dictionary<string, string> GetStaticProperties(this XElement element)
        {
            var result = new Dictionary<string, string>();
            if (element == null)
                return result;
            foreach (var attribute in element.Attributes())
            {
                // Keys are full names, with the namespace in braces when the attribute has one.
                result[attribute.Name.ToString()] = attribute.Value;
            }
            return result;
        }
    }

    /// <summary>
    /// 正在处理的工程的交换 XML（Document.GetDwgcElements 最后建的）
    /// </summary>
    public static class DwgsGetProject
    {
        public static XElement Value { get; set; }
    }

    /// <summary>
    /// 交换 XML 中的元素名和属性名
    /// </summary>
    public static class ImportHelper
    {
        public const string ClInfos = nameof(ClInfos);
    }

    public static class ImportHelperPlus
    {
        /// <summary>材料行的数量属性</summary>
        public const string clSl = nameof(DwJgclItem.SL);
    }

    /// <summary>
    /// 交换 XML 中材料行的统计口径
    /// </summary>
    public static class XDwgcStatistic
    {
        /// <summary>
        /// 同一材料的分组键：编号、名称、规格、单位
        /// </summary>
        public static string GetGroupingKey(XElement element)
        {
            // For example, BH A1, MC 水泥, an empty GG and DW t give "A1|水泥||t"; a missing attribute
            // reads as empty, so missing and empty fields group together.
            return string.Join("|", new[] { nameof(DwJgclItem.BH), nameof(DwJgclItem.MC), nameof(DwJgclItem.GG), nameof(DwJgclItem.DW) }
                .Select(x => element.Attribute(x)?.Value ?? ""));
        }

        /// <summary>
        /// 材料行所在单位工程的文件序号（TempIndex，0 为当前工程文件）
        /// </summary>
        public static int GetDocType(XElement element)
        {
            // Reads the TempIndex of the row's nearest Dwgc element, or 0 when there is none.
            return element.GetDwgc().TempIndex;
        }
    }

    public static class DocHelper
    {
        public static class Util
        {
            /// <summary>
            /// element 中与 name 同名（不分大小写）的属性名；没有时为 null
            /// </summary>
            public static string FinXDwgcDocElementAttr(XElement element, string name)
            {
                // Returns the name as it is written in the XML, so callers can read the attribute
                // with its actual case.
                return element.Attributes().Select(x => x.Name.ToString())
                    .FirstOrDefault(x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));
            }
        }
    }

    /// <summary>
    /// 把表写进文档的交换 XML 文件（文档文件名加 .xml）：表元素下接着最后一行的序号（Index 属性）追加行；
    /// force 时先清空表
    /// </summary>
    public class XMLFileWriter
    {
        private readonly Document _document;

        public XMLFileWriter(Document document)
        {
            _document = document;
        }

        public string FilePath
        {
            // A document file name.ext gives name.ext.xml; with no file name, FilePath is null and
            // nothing is written.
            get { return string.IsNullOrEmpty(_document?.FileName) ? null : _document.FileName + ".xml"; }
        }

        public void WriteElementFromLastIndex(string name, IEnumerable<XElement> elements, bool force = false)
        {
            var path = FilePath;
            if (path == null)
                return;
            // A missing file starts as new XML with a Document root; an existing file is loaded,
            // and its other tables are kept.
            var xDocument = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("Document"));
            var table = xDocument.Root.Element(name);
            if (table == null)
            {
                xDocument.Root.Add(table = new XElement(name));
            }
            if (force)
            {
                // With force, the table's existing rows are removed first, so numbering starts
                // again at 0.
                table.RemoveNodes();
            }
            // Rows with a missing or unreadable Index count as -1; for example, Index values 0, 1
            // and 5 make new rows start at 6, and an empty table starts at 0.
            var index = table.Elements().Select(x => MathUtils.GetIntNoeof(x.Attribute("Index")?.Value, -1)).DefaultIfEmpty(-1).Max();
            foreach (var element in elements)
            {
                // The Index attribute is set on the caller's own element; if that element already
                // has a parent, Add puts a copy into the table.
                element.SetAttributeValue("Index", ++index);
                table.Add(element);
            }
            // The whole file is rewritten on every call.
            xDocument.Save(path);
        }
    }
}
