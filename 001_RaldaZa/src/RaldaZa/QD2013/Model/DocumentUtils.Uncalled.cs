// Members of DocumentUtils that nothing calls yet, moved here unchanged from DocumentUtils.cs: they go
// through classes and members that are not yet written, and the start needs DocumentUtils. This file
// joins the build once they compile.
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RaldaZa.Framework.Core;
using DevExpress.XtraRichEdit;
using RaldaZa.BinarySerializer.Reader;
using RaldaZa.BinarySerializer.Infrastructure;
using System.Runtime.CompilerServices;
using ICSharpCode.SharpZipLib.Zip;
using RaldaZa.ReportDesign.ObjModel;
using System.Runtime.Serialization.Json;
using System.Web.Script.Serialization;
using RaldaZa.Framework.Core.Security;
using RaldaZa.BinarySerializer.Ble;
using RaldaZa.Framework.Core.Threads;
using System.ServiceModel;
using RaldaZa.ServiceContract.GLF.GXB;
using RaldaZa.Framework.Core.PlugIn;

namespace RaldaZa.QD2013.Model
{
    public static partial class DocumentUtils
    {
        /// <summary>
        /// 元素改变后需要通知树节点刷新等操作
        /// </summary>
        /// <param name="element">如果是GcItem 会递归调用刷新树节点和快照等操作</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ElementNotifyChanged(Element element)
        {
            // The FyItem and XmItem checks are independent, not else-chained, so an element of
            // both types gets both walks; an element of any other type passes through with no
            // notice.
            var fyItem = element as FyItem;
            if (fyItem != null)
            {
                //元素改变通知，如果是分部,主动通知子一级子项
                ElementNotifyChanged2(fyItem);
            }

            var xmItem = element as XmItem;
            if (xmItem != null)
            {
                //元素改变通知，如果是单位工程，一级子项
                ElementNotifyChanged2(xmItem);
            }
        }

        /// <summary>
        /// 针对分部下的子项进行元素改变通知
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ElementNotifyChanged2(FyItem element)
        {
            // Only children that are XmItem are followed, from both GcItems and XsGcItems; every
            // other child is skipped, so the walk goes from the fee item down to its projects and
            // from there to their lines.
            foreach (var gcItem in element.GcItems)
            {
                if (gcItem is XmItem)
                {
                    //子项是项目
                    ElementNotifyChanged2(gcItem as XmItem);
                }
            }
            foreach (var gcItem in element.XsGcItems)
            {
                if (gcItem is XmItem)
                {
                    //子项是项目
                    ElementNotifyChanged2(gcItem as XmItem);
                }
            }
        }

        /// <summary>
        /// 针对单位下的子项进行元素改变通知
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ElementNotifyChanged2(XmItem xmItem)
        {
            // Every entry of HLItems is walked; GcItems and XsGcItems are mixed lists, so below
            // only their HLItem entries are taken.
            foreach (var item in xmItem.HLItems)
            {
                ElementNotifyChanged2(item);
            }
            foreach (var item in xmItem.GcItems)
            {
                var hlItem = item as HLItem;
                if (hlItem == null)
                {
                    continue;
                }
                ElementNotifyChanged2(hlItem);
            }
            foreach (var item in xmItem.XsGcItems)
            {
                var hlItem = item as HLItem;
                if (hlItem == null)
                {
                    continue;
                }
                ElementNotifyChanged2(hlItem);
            }
        }

        /// <summary>
        /// 针对单位下的子项进行元素改变通知
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ElementNotifyChanged2(HLItem hlItem)
        {
            // The walk ends at a line (HLItem): ApplyChanges is called on each item of its three
            // detail lists, and nothing below them is visited.
            foreach (var item in hlItem.MxGcItems)
            {
                item.ApplyChanges();
            }
            foreach (var item in hlItem.YhsxGcItems)
            {
                item.ApplyChanges();
            }
            foreach (var item in hlItem.YhsxMxGcItems)
            {
                item.ApplyChanges();
            }
        }

        /// <summary>
        /// 加载stream 返回值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Document Load(Stream stream)
        {
            // The reader is disposed in finally, so it is released even when ReadFromBin throws;
            // the exception then leaves the method and the half-read Document is dropped.
            var doc = new Document();
            var reader = new CompressorReader(stream);
            try
            {
                doc.ReadFromBin(reader);
            }
            finally
            {
                reader.Dispose();
            }
            return doc;
        }

        /// <summary>
        /// 根据当前项目Document读取资源项
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, string> GetResDict(this Document document)
        {

            // The result maps a resource's Guid to a label naming where it was found; how a Guid
            // met under two labels is kept is decided by GetOrAdd.
            var dict = new Dictionary<string, string>();
            var action = new Action<CacheFileSyBaseItem, string>((p, t) =>
            {
                dict.GetOrAdd(p.Guid, t);
            });

            // Puts every item of a collection under the same label, through action.
            var foeach2 = new Action<IEnumerable<CacheFileSyBaseItem>, string>((p, t) =>
            {
                foreach (var item in p)
                {
                    action(item, t);
                }
            });

            // Each collection source is skipped when it returns null; the sources are read in a
            // fixed order, which matters when one Guid appears under two labels.
            var sxggItems = document.GetSxggItemsList();
            if (sxggItems != null)
            {
                foeach2(sxggItems, "项目函数");
            }

            var kgsxItems = document.KgSxViewModel.KgsxItems;
            if (kgsxItems != null)
            {
                foeach2(kgsxItems, "开关属性");
            }

            var guijauItems = document.GetCalculateUserRuleExpressionItemsList();
            if (guijauItems != null)
            {
                foeach2(guijauItems, "计算规则文件");
            }

            var tydzItems = document.GetTySubDzList();
            if (tydzItems != null)
            {
                foeach2(tydzItems, "通用定制");
            }

            var tyfzs = document.GetTyFzList();
            if (tyfzs != null)
            {
                foeach2(tyfzs, "通用分组");
            }
            // Unlike the sources above, InputFileManager.ViewModel and its InputFiles are used
            // without a null check.
            var viewModel = document.InputFileManager.ViewModel;
            foreach (var inputFile in viewModel.InputFiles)
            {
                if (inputFile.CostRuleFile != null)
                {
                    action(inputFile.CostRuleFile, "规则文件");
                }

                if (inputFile.DZ2Item != null)
                {
                    action(inputFile.DZ2Item, "单位定制2");
                }

                if (inputFile.RuleItem != null)
                {
                    action(inputFile.RuleItem, "广联达接口计算规则文件");
                }

                // The two list sources of an input file need to be non-null and non-empty; the
                // three single items only need to be non-null.
                if (inputFile.RuleCompItems != null && inputFile.RuleCompItems.Count > 0)
                {
                    foeach2(inputFile.RuleCompItems, "综合计算规则文件");
                }

                if (inputFile.DZItems != null && inputFile.DZItems.Count > 0)
                {
                    foeach2(inputFile.DZItems, "定制集合");
                }
            }

            // The label carries the pack's FileType, so the same kind of file gets a distinct
            // label per type, e.g. a FileType of "A" yields "组装文件A".
            var packlistModel = document.PackListViewModel;
            packlistModel.PackInfos.ForEach(p =>
            {
                if (p.Pack != null)
                {
                    action(p.Pack, "组装文件" + p.FileType);
                }

                if (p.LabelConfig != null)
                {
                    action(p.LabelConfig, "标签配置" + p.FileType);
                }
            });

            return dict;
        }

        /// <summary>
        /// 读取bin文件
        /// </summary>
        /// <param name="stream"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Document ReadFromBin(Stream stream)
        {
            // Init runs before any Document is built, in each of the read paths.
            Init();

            var doc = new Document();
            doc.ReadFromBin(stream);
            return doc;
        }

        /// <summary>
        /// 从bin文件中读取
        /// </summary>
        /// <param name="document"></param>
        /// <param name="stream"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReadFromBin(this Document document, Stream stream)
        {
            Init();

            // The first entry is fetched before the handler is made; the handler captures
            // zipEntry, and the loop below reassigns it, so ParseEntry inside the handler sees the
            // entry being read now.
            var zipInput = new ZipInputStream(stream);
            var zipEntry = zipInput.GetNextEntry();
            // Stays null until the handler first runs; the first entry fills it with the resources
            // read by ReadRes, and later entries named cachefile.data are read into the document
            // instead.
            Dictionary<string, CacheTextHelpData> dict = null;

            // Assigned only here, so the default-reader branch runs for every entry the handler is
            // called for.
            var isContinueDefalutReader = true;
            var fastLoad = new FastLoadData(zipInput);
            var onReadResEntryHandler = new PkgReadOption.ReadResEntryHandler((object entry, string name, string comment,
                ref bool isOutContinueDefalutReader) =>
            {
                fastLoad.ParseEntry(zipEntry);

                document.IsBinFormat = true;

                if (isContinueDefalutReader)
                {
                    var helper = new BinDataHelper(zipInput);
                    if (dict == null)
                    {
                        dict = new Dictionary<string, CacheTextHelpData>();
                        helper = new BinDataHelper(zipInput);
                        using (helper)
                        {
                            dict = helper.ReadRes();
                        }
                    }
                    else if (name.Equals("cachefile.data"))
                    {
                        //新版的二进制格式
                        using (helper)
                        {
                            helper.Read(document);
                        }
                    }

                    document.Version = fastLoad.Version;
                }

                // Reports false through isOutContinueDefalutReader for mainData.xml, after reading
                // it into the document, and true for every other entry.
                if (name.Equals("mainData.xml"))
                {
                    isOutContinueDefalutReader = false;

                    var helper = new BinDataHelper(zipInput);
                    using (helper)
                    {
                        helper.Read(document);
                    }
                }
                else
                {
                    isOutContinueDefalutReader = true;
                }
            }
            );
            // The reader is given the handler and IsSkipRes set to true.
            var option = new PkgReadOption()
            {
                Readhandler = onReadResEntryHandler,
                IsSkipRes = true
            };
            var reader = new CompressorReader(zipInput, option);
            // Runs until GetNextEntry returns null at the end of the archive; the cancellation
            // check follows each entry.
            while (zipEntry != null)
            {
                reader.ParseEntry(zipEntry);

                zipEntry = zipInput.GetNextEntry();
                GlobalVariableTry.ThrowIfPrgCancel();
            }
            // Runs after all entries; when the stream has no entries the handler never runs and
            // dict is still null here.
            document.TextHelpData.ApplyDataForTrans(dict);
        }

        /// <summary>
        /// 按照加密方式读取bin文件中的element
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReadFromBin(this Document document, IPackReader reader)
        {
            Init();
            // tmpDictSyliao is filled nowhere in this method.
            var tmpDictSyliao = new Dictionary<string, List<Element>>();
            var isContinueDefalutReader = true;
            reader.OnReadEntryHandler = (object entry, string name, string comment, ref bool isOutContinueDefalutReader) =>
            {
                document.IsBinFormat = true;

                if (isContinueDefalutReader)
                {
                    // Unlike the stream overload, resources are read and applied to TextHelpData
                    // on every entry, not only the first.
                    var helper = new BinDataHelper(reader);
                    document.TextHelpData.ApplyData(helper.ReadRes());
                }

                // The reader and document travel as an anonymous object passed to helper.Read as
                // state; being dynamic, owner.Document is bound at run time.
                dynamic owner = new {
                    Reader = reader,
                    Document = document
                };
                if (name.Equals("mainData.xml"))
                {
                    //在此处读取标识是否为主jj文件
                    document.IsJjMainFile = false;

                    isOutContinueDefalutReader = false;
                    using(var helper = new BinDataHelper(reader))
                    {
                        helper.Read(Encoding.UTF8, (xe) =>
                        {
                            owner.Document.ReadJjMain(xe);
                        }, (object)owner);
                    }
                }
                else {
                    isOutContinueDefalutReader = true;
                }
            };

            // The do-while parses an entry before calling ReadToNextEntry, so the reader must
            // already be on its first entry; using disposes the reader even if parsing or the
            // cancellation check throws.
            using (reader)
            {
                do
                {
                    reader.ParseEntry();

                    GlobalVariableTry.ThrowIfPrgCancel();
                } while (reader.ReadToNextEntry());
            }
        }

        /// <summary>
        /// 将二进制数据写入到数据流中
        /// </summary>
        /// <param name="document"></param>
        /// <param name="dataStream"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteToBin(this Document document, Stream dataStream)
        {
            // The writer is disposed before Finish, and Finish closes the zip structure on
            // dataStream without closing dataStream itself, so the caller keeps ownership of the
            // stream.
            var zipOut = new ZipOutputStream(dataStream);
            using (var writer = new CompressorWriter(zipOut))
            {
            }
            zipOut.Finish();
        }
    }
}
