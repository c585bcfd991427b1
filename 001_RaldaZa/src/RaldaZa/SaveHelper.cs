/*
 * Writes any list to a stream as one list XML element whose children are XDocSerializer output,
 * and reads such a stream back by appending each child to a target list. Writing uses a serializer
 * made for each item's runtime type. Reading uses the target's item type when it is an IQList and
 * object otherwise, after registering the target type's assembly with XDocSerializer. SaveAutoFl
 * copies a tree node's auto-calculation tick onto a catalog's matching settings and marks the
 * document changed.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using RaldaZa.Framework.Core;
using RaldaZa.Framework.Serialization;

namespace RaldaZa
{
    /// <summary>
    /// 列表跨版本的保存与读入：一个 list 元素，每一项是 XDocSerializer 写出的一个元素(带类型名)
    /// </summary>
    public static class SaveHelper
    {
        private const string ListElement = "list";

        public static bool ToStream(IEnumerable list, Stream stream)
        {
            // With CloseOutput set to false, the caller's stream stays open after the writer is
            // disposed.
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = System.Text.Encoding.UTF8, CloseOutput = false }))
            {
                writer.WriteStartElement(ListElement);
                foreach (object item in list)
                {
                    // Null items are skipped, so a round trip closes the gaps: [a, null, b] is
                    // read back as [a, b].
                    if (item == null)
                        continue;
                    var serializer = new XDocSerializer(item.GetType());
                    // Returns false at the first item that cannot be written; the writer is still
                    // disposed, so the elements written before it remain in the stream.
                    if (!serializer.Write(writer, item))
                        return false;
                    serializer.AfterSerialize();
                }
                writer.WriteEndElement();
            }
            return true;
        }

        /// <summary>
        /// 读入各项并加到 target 之后；项的类型为列表的项类型(IQList)或元素记的类型
        /// </summary>
        public static bool FromStream(Stream stream, IList target)
        {
            var qlist = target as IQList;
            Type itemType = qlist != null ? qlist.GetItemType() : typeof(object);
            XDocSerializer.RegisterAssembly(target.GetType());
            // With DTD processing prohibited and no resolver set, the reader loads no external
            // entities or DTDs, and a document that declares a DTD throws.
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                if (reader.MoveToContent() != XmlNodeType.Element || reader.LocalName != ListElement)
                    return false;
                // An empty list element means an empty list, so the method returns true with
                // nothing added.
                if (reader.IsEmptyElement)
                    return true;
                // Steps past the opening list tag; MoveToContent then skips whitespace and
                // comments between items, and the loop ends at the closing tag.
                reader.Read();
                while (reader.MoveToContent() == XmlNodeType.Element)
                {
                    var serializer = new XDocSerializer(itemType);
                    object item;
                    // ReadSubtree confines the serializer to one item element, and Skip afterwards
                    // moves the outer reader past that whole element, however much of it the
                    // serializer consumed.
                    using (XmlReader subtree = reader.ReadSubtree())
                        item = serializer.Read(subtree);
                    serializer.AfterSerialize();
                    reader.Skip();
                    // Items the serializer returns as null are dropped, and new items go after
                    // whatever target already holds.
                    if (item != null)
                        target.Add(item);
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps a catalog's 自动计算 choice (the node's colAllowAutoFl tick) on its 自动施工费 settings (ZDSGFZJF); the
        /// folder and zip are where the fee files would be written, which this model keeps in the project itself.
        /// </summary>
        public static void SaveAutoFl(RaldaZa.QD2013.Model.Document document, DevExpress.XtraTreeList.Nodes.TreeListNode node, string path, RaldaZa.QD2013.Model.GcCatalog catalog, ICSharpCode.SharpZipLib.Zip.FastZip fastZip)
        {
            if (catalog == null || node == null)
                return;
            // A missing or non-bool cell value counts as not ticked.
            object value = node.GetValue("colAllowAutoFl");
            bool allow = value is bool && (bool)value;
            // Every setting whose Bl is ZDSGFZJF gets the same value, and all other settings are
            // left as they are.
            foreach (RaldaZa.QD2013.Model.控制价.YhCsKzj setting in catalog.YhCsKzjs)
                if (setting.Bl == "ZDSGFZJF")
                    setting.ZDSGFZJF = allow;
            // As long as a document is given, it is marked dirty even when no setting matched.
            if (document != null)
                document.DirtyFlags.Dirty = true;
        }
    }
}
