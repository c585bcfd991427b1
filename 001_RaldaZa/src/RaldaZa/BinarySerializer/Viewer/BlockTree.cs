/*
 * Builds a tree of BlockNode objects that describes the block layout of a serialized stream.
 * LoadFromStream recovers the root block with SerializeHelper.RecoverDataByStreamProtocol2,
 * creates the root node and hands it to AddNode. AddNode resolves each block's two-byte type key
 * through TryGetValue, then recurses either into collection items or into the data items of
 * deserialized objects. Problems are not thrown: they set OccurError and ErrorInfo, and most of
 * them stop descent on that branch only.
 */
using System;
using System.IO;
using RaldaZa.BinarySerializer.Infrastructure;
using cipQE7m4245wXcPfMHy;
using DirectFile;
using GfXgmv0FY7fnphxAGwL;
using JLsyncTcrZVWXsnBEyZ;
using LW1XVhBgsfW8SMhaoKM;

namespace RaldaZa.BinarySerializer.Viewer
{
    /// <summary>
    /// 数据块树。
    /// </summary>
    public partial class BlockTree
    {
        /// <summary>
        /// 获取一个值，指示是否发生错误。
        /// </summary>
        /// <value>
        ///   <c>true</c> if [occur error]; otherwise, <c>false</c>.
        /// </value>
        public bool OccurError { get; private set; }

        /// <summary>
        /// 获取错误信息。
        /// </summary>
        public string ErrorInfo { get; private set; }

        private BlockNode _rootNode;

        /// <summary>
        /// 获取根节点。
        /// </summary>
        public BlockNode RootNode => _rootNode;

        /// <summary>
        /// 从流中生成数据块树。
        /// </summary>
        /// <param name="inputStream">输入流。</param>
        /// <param name="getDicCompressDataFunc">获取字典压缩数据的第三方回调函数。</param>
        public void LoadFromStream(Stream inputStream, GetDictionaryCompressTableData getDicCompressDataFunc)
        {
            // Cleared at the start of every load so that a reused instance does not report errors
            // from an earlier stream.
            OccurError = false;
            ErrorInfo = null;

            const string rootNodeName = "根数据块";

            DataBlockInfo rootBlockInfo;
            byte[] data;
            var validResult = SerializeHelper.RecoverDataByStreamProtocol2(inputStream, getDicCompressDataFunc,
                out rootBlockInfo, out data);
            // A failed recovery is recorded, but building continues with whatever rootBlockInfo
            // the call returned.
            if (validResult != ValidResultType.通过)
            {
                ErrorInfo = validResult.ToString();
                OccurError = true;
            }

            // The root node uses the string constructor, so its SerializerId stays null and its
            // type text is this fixed label.
            _rootNode = new BlockNode(rootBlockInfo, rootNodeName, "GlobalHeader#10");

            // The first two bytes of the root's TypeName form the dictionary key, read with
            // BitConverter in machine byte order; on a little-endian machine the bytes {0x05,
            // 0x00} give key 5.
            AddNode(_rootNode, rootBlockInfo, rootNodeName,
                BitConverter.ToUInt16(rootBlockInfo.TypeName, 0));
        }

        /// <summary>
        /// 添加节点。
        /// </summary>
        /// <param name="parentNode">父节点。</param>
        /// <param name="parentBlockInfo">The parent block information.</param>
        /// <param name="parentNodeName">Name of the parent node.</param>
        /// <param name="compressDicKey">The compress dic key.</param>
        private void AddNode(BlockNode parentNode, DataBlockInfo parentBlockInfo, string parentNodeName,
            ushort compressDicKey)
        {
            string dicString;

            // An unknown key replaces ErrorInfo and returns, so this block and everything below it
            // get no node.
            if (!TryGetValue(compressDicKey, out dicString))
            {
                OccurError = true;
                ErrorInfo = $"数据块节点（阅读路径：<{parentNodeName}>）中的类型字典索引值（key:{compressDicKey}）不在字典中！";
                return;
            }

            // A dictionary string that starts with "[" marks a collection.
            if (dicString.StartsWith("["))
            {
                // The collection node reads its item count from this block's data and is attached
                // before its own items are added.
                CollectionBlockNode collectionParentBlockInfo = new CollectionBlockNode(parentBlockInfo, parentNodeName,
                    dicString);
                parentNode.AddChildNode(collectionParentBlockInfo);
                // Sub-blocks are read one after another from a stream over the parent's data
                // bytes.
                Stream ms = new MemoryStream(parentBlockInfo.DataBlock);
                var subBlockInfo = SerializeHelper.NextBlock(ms);

                // Runs Count times, so a count that failed to decode (0) adds no items.
                for (int i = 0; i < collectionParentBlockInfo.Count; i++)
                {
                    // The child name pads the index to five digits, for example "根数据块 数据项
                    // INDEX:00001 " followed by the item's type text.
                    if (parentBlockInfo.BlockLength - subBlockInfo.BlockLength >= 2)
                        AddNode(collectionParentBlockInfo, subBlockInfo,
                            $"{parentNodeName} 数据项 INDEX:{i + 1:D5} {TypeNameText(subBlockInfo.TypeName)}",
                            BitConverter.ToUInt16(subBlockInfo.TypeName, 0));
                    else
                    {
                        //数据错误
                        OccurError = true;
                        // Appended rather than assigned, so every missing item adds its own line.
                        ErrorInfo += $"\r\n数据块（阅读路径：<{parentNodeName}>）应该存在但丢失，无法继续解析数据。";
                    }
                    // Moves to the next sub-block on every pass, even after an error.
                    subBlockInfo = SerializeHelper.NextBlock(ms);
                }
                
            }
            else
            {
                byte[] data = parentBlockInfo.DataBlock;
                // For "&&" or "{{" the type comes from the first data byte as a basic type;
                // otherwise the text after the first character is resolved as a type name.
                var bt = dicString.StartsWith("&&") || dicString.StartsWith("{{")
                    ? GetDataTypeByBaseDataType((BaseDataType) BitHelper.DeserializeBasicDataType(data[0]))
                    : LookDataType(dicString.Substring(1));

                // The type is null when the basic type is not handled by the switch, or when the
                // name cannot be resolved.
                if (bt == null)
                {
                    OccurError = true;
                    ErrorInfo = $"类型字符：<{dicString.Substring(1)}>无法识别，序列化失败！";
                    return;
                }

                // Only types derived from yOGEaG4mloAkSQeR8sv produce children; any other type
                // gets a no-op, so no node is added here for it.
                Action<BlockNode, string> addChildNodes =
                    !bt.IsSubclassOf(typeof (yOGEaG4mloAkSQeR8sv))
                        ? (Action<BlockNode, string>) ((_, __) => { })
                        : (node, nodeName) =>
                        {
                            // The whole block is deserialized to bt, and its child info lists the
                            // data items to descend into.
                            var objectInfo = ((yOGEaG4mloAkSQeR8sv) data.Deserialize(bt));
                            DeserializerInfo di = objectInfo.GetChildInfo(bt);
                            foreach (DataItemInfo itemInfo in di.DataItemsKey)
                            {
                                // Each item is tagged with the parent's block number before its
                                // block info is built from the parent's start position and data;
                                // its EmumType then becomes the next dictionary key.
                                itemInfo.ParentBlockKey = parentBlockInfo.BlockTypeNumber;
                                AddNode(node,
                                    itemInfo.BuildDataBlockInfo(parentBlockInfo.BlockStartPosition, data),
                                    $"{nodeName} Data Index: {itemInfo.Index}",
                                    itemInfo.EmumType);
                            }
                        };

                addChildNodes(parentNode, parentNodeName);
            }
        }

        /// <summary>
        /// 获取类型文本。
        /// </summary>
        /// <param name="typeNamegBytes">The type name bytes.</param>
        /// <returns></returns>
        private string TypeNameText(byte[] typeNamegBytes)
        {
            // Fewer than two bytes cannot form a ushort key.
            if (typeNamegBytes.Length < 2)
                return "<DATA ERROR>";

            ushort dicKey = BitConverter.ToUInt16(typeNamegBytes, 0);
            string typeName;

            // An unknown key gives placeholder text instead of an error, because this text is only
            // used in node names.
            return !TryGetValue(dicKey, out typeName) ? "<T_NAME ERROR>" : typeName;
        }

        /// <summary>
        /// Gets the data type by base data type.
        /// </summary>
        /// <param name="baseType">Type of the base.</param>
        /// <returns></returns>
        private Type GetDataTypeByBaseDataType(BaseDataType baseType)
        {
            // Matches on the upper-cased enum name; any unlisted base type returns null.
            switch (baseType.ToString().ToUpper())
            {
                case "BYTE":
                    return typeof (byte);
                case "U16":
                    return typeof (ushort);
                case "UINT":
                    return typeof (int);
                case "ASCII":
                    return typeof (string);
                case "SINGLE":
                    return typeof (float);
            }

            return null;
        }

        /// <summary>
        /// Adds a BaseBlockNode that shares the parent's block info and name; its value is
        /// deserialized from that block using typeInfo.Key.
        /// </summary>
        private void AddValueNode(BlockNode parentNode, A4nZGnmwo7itLwK6R5w typeInfo)
        {
            BaseBlockNode valueNode = new BaseBlockNode(parentNode.DataBlockInfo, parentNode.Name, typeInfo);
            parentNode.AddChildNode(valueNode);
        }

        private Type LookDataType(string s)
        {
            // Tries xQ0UhCrAYXc29T8a5ZY first; plugin configuration is consulted only when that
            // returns null.
            var b = xQ0UhCrAYXc29T8a5ZY(s);
            if (b == null)
            {
                // The plugin's type string goes to Type.GetType, which can still yield null.
                PluginType pluginType = PluginConfigInfo.Default.Value.PluginInfos.TryGetValue(s);
                if (pluginType != null)
                    return Type.GetType(pluginType.PluginType);
            }

            return b;
        }
    }
}
