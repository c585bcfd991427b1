/*
 * Defines the record for one ration consumption correction and a helper that, given a Document,
 * loads that project's correction files and runs checks on them. The constructor stores the
 * document before loading, because the folder path is built from the document's project type and
 * id; a missing folder yields an empty list rather than null. Static helpers order files by
 * publish date with the id breaking ties, and the same ordering drives the sequence numbering and
 * the before/after comparisons. The check methods hand work to the file objects; the supplement
 * check first gathers keys in two passes and then filters the items it forwards.
 */
using RaldaZa.QD2013.DbLibrary;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.QD2013.QDBusiness.定额勘误;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace RaldaZa.QD2013.WorkSpace.Units
{
    /// <summary>
    /// Mutable record with no validation; the default constructor leaves every field at its
    /// default, so DekwItems is null and IsGroup is false until they are assigned, and neither
    /// setter touches the other.
    /// </summary>
    public class DekwItem
    {
        private string debh;

        private string demc;

        private string act;

        private string clbh;

        private string clmc;

        private double ysl;

        private double dql;

        private double tzl;

        private XmItem de;

        private HLItem hl;

        private HLItem newHlItem;

        private bool apply;

        private List<DekwItem> dekwItems;

        private bool isGroup;

        public string Debh
        {
            get
            {
                return this.debh;
            }
            set
            {
                this.debh = value;
            }
        }

        public string Demc
        {
            get
            {
                return this.demc;
            }
            set
            {
                this.demc = value;
            }
        }

        public string Act
        {
            get
            {
                return this.act;
            }
            set
            {
                this.act = value;
            }
        }

        public string Clbh
        {
            get
            {
                return this.clbh;
            }
            set
            {
                this.clbh = value;
            }
        }

        public string Clmc
        {
            get
            {
                return this.clmc;
            }
            set
            {
                this.clmc = value;
            }
        }

        public double Ysl
        {
            get
            {
                return this.ysl;
            }
            set
            {
                this.ysl = value;
            }
        }

        public double Dql
        {
            get
            {
                return this.dql;
            }
            set
            {
                this.dql = value;
            }
        }

        public double Tzl
        {
            get
            {
                return this.tzl;
            }
            set
            {
                this.tzl = value;
            }
        }

        public XmItem De
        {
            get
            {
                return this.de;
            }
            set
            {
                this.de = value;
            }
        }

        public HLItem Hl
        {
            get
            {
                return this.hl;
            }
            set
            {
                this.hl = value;
            }
        }

        public HLItem newHl
        {
            get
            {
                return this.newHlItem;
            }
            set
            {
                this.newHlItem = value;
            }
        }

        public bool Apply
        {
            get
            {
                return this.apply;
            }
            set
            {
                this.apply = value;
            }
        }

        public List<DekwItem> DekwItems
        {
            get
            {
                return this.dekwItems;
            }
            set
            {
                this.dekwItems = value;
            }
        }

        public bool IsGroup
        {
            get
            {
                return this.isGroup;
            }
            set
            {
                this.isGroup = value;
            }
        }

        public DekwItem()
        {
        }

        /// <summary>
        /// A consumption correction applied to the ration of code debh: the line named qdz gave its consumption
        /// to the line named ddz.
        /// </summary>
        public DekwItem(string debh, string qdz, string ddz)
        {
            // Only these three fields are filled: the ddz line name ends up in Act, while the
            // quantities, the item references and the child list stay at their defaults.
            this.Debh = debh;
            this.Clmc = qdz;
            this.Act = ddz;
        }

        /// <summary>
        /// 位置类型、清单单位、定额单位
        /// </summary>
        public string Type { get; set; }

        public string QdUnit { get; set; }

        public string DdUnit { get; set; }
    }
}

namespace RaldaZa.QD2013.WorkSpace.Units
{
    /// <summary>
    /// Serves one document; DekwFiles is filled once at construction and changes only when it is
    /// assigned directly or a new instance is made.
    /// </summary>
    public class NewDekwHelper
    {
        private Document curDocument;

        private List<NewDekwFile> dekwFiles;

        public NewDekwHelper(Document curDocument)
        {
            // CurDocument must be set before LoadConfigData runs, because KwwjPath reads its
            // ProjectType and Id; a null document throws there.
            this.CurDocument = curDocument;
            this.LoadConfigData();
        }

        public Document CurDocument
        {
            get
            {
                return this.curDocument;
            }
            set
            {
                this.curDocument = value;
            }
        }

        public List<NewDekwFile> DekwFiles
        {
            get
            {
                return this.dekwFiles;
            }
            set
            {
                this.dekwFiles = value;
            }
        }

        private string KwwjPath
        {
            get
            {
                // string.Concat over objects turns ProjectType and Id into text, so a system data
                // path "C:\Data" with type 1 and id 7 gives "C:\Data\KWWJ_1_7\" with a trailing
                // backslash.
                return string.Concat(new object[]
                {
                    RaldaZa.QD2013.Utils.ProgramSetup.GetInstance().ContextSettingInfo.SystemDataPath,
                    @"\KWWJ_",
                    this.CurDocument.ProjectType,
                    @"_",
                    this.CurDocument.Id,
                    @"\"
                });
            }
        }

        private void LoadConfigData()
        {
            // The empty list in the else branch lets callers iterate DekwFiles without a null
            // check when the project has no correction folder.
            if (Directory.Exists(this.KwwjPath))
            {
                this.DekwFiles = OperationXmlDAO.GetKwwjFiles(this.KwwjPath);
                // The files are checked against this helper's project.
                this.DekwFiles.ForEach(f => f.Document = this.CurDocument);
            }
            else
            {
                this.DekwFiles = new List<NewDekwFile>();
            }
        }

        /// <summary>
        /// Reorders the caller's own list in place by publish date, then id. A sorted copy is taken
        /// first, so writing back into files does not disturb the enumeration. For example, (D2, id
        /// 1), (D1, id 5), (D1, id 3) becomes (D1, 3), (D1, 5), (D2, 1). The count never changes,
        /// so a fixed-size array works, but a read-only list throws.
        /// </summary>
        public static void SortDekwFilesByPublishDate(IList<NewDekwFile> files)
        {
            if (files == null || files.Count == 0)
            {
                return;
            }
            List<NewDekwFile> sorted = (from f in files
            orderby f.FbSj, f.Id
            select f).ToList<NewDekwFile>();
            for (int i = 0; i < sorted.Count; i++)
            {
                files[i] = sorted[i];
            }
        }

        public static List<NewDekwFile> GetDekwFilesForDisplay(IEnumerable<NewDekwFile> files)
        {
            if (files == null)
            {
                return new List<NewDekwFile>();
            }
            // Returns a new list of the enabled files only, so the input sequence is neither
            // filtered nor reordered; a null input gives an empty list.
            List<NewDekwFile> enabledFiles = Enumerable.ToList<NewDekwFile>(Enumerable.Where<NewDekwFile>(files, (NewDekwFile m) => m.IsEnable));
            NewDekwHelper.SortDekwFilesByPublishDate(enabledFiles);
            return enabledFiles;
        }

        public static bool IsPublishedOnOrBefore(NewDekwFile file, NewDekwFile pivot)
        {
            // A null file or pivot gives false here, and because IsPublishedAfter(file, pivot)
            // negates this result, the same null input makes that overload return true.
            if (file == null || pivot == null)
            {
                return false;
            }
            return NewDekwHelper.IsPublishedOnOrBefore(file, pivot.FbSj, pivot.Id);
        }

        /// <summary>
        /// The same date counts as on or before when the id is not larger: with a pivot of date D
        /// and id 4, a file at (D, 4) gives true and a file at (D, 5) gives false. There is no null
        /// check, so a null file throws.
        /// </summary>
        public static bool IsPublishedOnOrBefore(NewDekwFile file, DateTime pivotDate, int pivotId)
        {
            return file.FbSj < pivotDate || (file.FbSj == pivotDate && file.Id <= pivotId);
        }

        public static bool IsPublishedAfter(NewDekwFile file, NewDekwFile pivot)
        {
            return !NewDekwHelper.IsPublishedOnOrBefore(file, pivot);
        }

        /// <summary>
        /// The exact complement of the date/id overload above; it is worked out directly rather
        /// than by negation, so the two must be changed together.
        /// </summary>
        public static bool IsPublishedAfter(NewDekwFile file, DateTime pivotDate, int pivotId)
        {
            return file.FbSj > pivotDate || (file.FbSj == pivotDate && file.Id > pivotId);
        }

        public static bool IsPublishedOnOrAfter(NewDekwFile file, NewDekwFile pivot)
        {
            // Unlike the two-file on-or-before overload, this one has no null guard; an equal date
            // and id counts as on or after.
            return file.FbSj > pivot.FbSj || (file.FbSj == pivot.FbSj && file.Id >= pivot.Id);
        }

        /// <summary>
        /// Numbers Sx from 1 upward in date-then-id order without moving the files in the list;
        /// three files get 1, 2 and 3, with the earliest getting 1.
        /// </summary>
        public static void ApplyInitialContiguousTz(IList<NewDekwFile> files)
        {
            if (files == null || files.Count == 0)
            {
                return;
            }
            foreach (NewDekwFile file in files)
            {
                file.Sx = 0;
            }
            List<NewDekwFile> ordered = Enumerable.ToList<NewDekwFile>(Enumerable.ThenBy<NewDekwFile, int>(Enumerable.OrderBy<NewDekwFile, DateTime>(files, (NewDekwFile f) => f.FbSj), (NewDekwFile f) => f.Id));
            for (int i = 0; i < ordered.Count; i++)
            {
                ordered[i].Sx = i + 1;
            }
        }

        /// <summary>
        /// Reads the shared static QDUtils.KwwjItems. A name matches either exactly after trimming,
        /// or by starting with mc minus its last two characters and ending in ")" but not in "调)"
        /// or "小)". For example, "ABC(1)" gives the prefix "ABC(", so "ABC(2)" matches. mc itself
        /// is not trimmed, and a null mc or a null De throws.
        /// </summary>
        private bool GetKwwjExecuted(string mc)
        {
            string prefix = mc;
            if (prefix.Length > 2)
            {
                prefix = prefix.Substring(0, prefix.Length - 2);
            }
            return Enumerable.Count<DekwItem>(QDUtils.KwwjItems, delegate(DekwItem m)
            {
                string text = m.De.MC.Trim();
                if (text == mc)
                {
                    return true;
                }
                return text.StartsWith(prefix) && text.EndsWith(")") && !text.EndsWith("调)") && !text.EndsWith("小)");
            }) > 0;
        }

        /// <summary>
        /// Passes straight through to NewDekwFile.CheckData with the same arguments.
        /// </summary>
        public void CheckDocument(NewDekwFile NewDekwFile, List<NewDekwItem> NewDekwItems)
        {
            NewDekwFile.CheckData(NewDekwFile, NewDekwItems);
        }

        public void SupplementCheckForDebhs(NewDekwFile file, IList<NewDekwFile> priorForwardFiles, IList<NewDekwItem> targetItems)
        {
            // If any argument is null or empty, the method returns without adding any check
            // messages.
            if (file == null || priorForwardFiles == null || priorForwardFiles.Count == 0 || targetItems == null || targetItems.Count == 0)
            {
                return;
            }
            // The using block disposes the prior index even if an expansion throws;
            // resolveMergedbc captures priorIndex, so it must not be kept after this block.
            using (DekwSupplementDependencyIndex priorIndex = DekwSupplementDependencyIndex.Build(priorForwardFiles, this.CurDocument, false))
            {
                // Keys compare without regard to case, so "abc" and "ABC" count as one key in the
                // filter below.
                HashSet<string> keys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                Action<XmItem> keep = delegate(XmItem de)
                {
                    DekwSupplementDependencyIndex.AddAllReplaceKeysOfPhysical(keys, de, this.CurDocument);
                };
                Action<Fxgc> keepFxgc = delegate(Fxgc fxgc)
                {
                    DekwSupplementDependencyIndex.AddAllReplaceKeysOfFxgc(keys, fxgc, this.CurDocument);
                };
                // First pass: each adjustment, new and replace item is expanded, and the keep
                // callbacks add the replace keys of every physical item and Fxgc reached; replace
                // items are expanded for both their old and their new side.
                file.AdjustmentItems.ForEach(delegate(XmItem x)
                {
                    file.ExpandAdjustmentTopTailUsage(x, keep, keepFxgc);
                });
                file.NewItems.ForEach(delegate(XmItem x)
                {
                    file.ExpandNewTopHalfUsage(x, keep, keepFxgc);
                });
                file.ReplaceItems.ForEach(delegate(XmItem x)
                {
                    file.ExpandReplaceOldTopTailUsage(x, keep, keepFxgc);
                    file.ExpandReplaceNewTopHemUsage(x, keep, keepFxgc);
                });
                // Second pass: the same expansions run with no keep callbacks, so only items
                // resolved through the earlier files' index add keys. Both passes only add to the
                // set, so swapping them would leave the final set unchanged.
                EstablishIndexResolveMergedbc resolveMergedbc = delegate(XmItem de)
                {
                    // ToList runs the Resolve sequence fully while priorIndex is still undisposed.
                    priorIndex.Resolve(de, null, null, null).ToList<XmItem>().ForEach(delegate(XmItem z)
                    {
                        DekwSupplementDependencyIndex.AddAllReplaceKeysOfPhysical(keys, z, this.CurDocument);
                    });
                };
                file.AdjustmentItems.ForEach(delegate(XmItem x)
                {
                    file.ExpandAdjustmentTopTailUsage(x, null, null, resolveMergedbc);
                });
                file.NewItems.ForEach(delegate(XmItem x)
                {
                    file.ExpandNewTopHalfUsage(x, null, null, resolveMergedbc);
                });
                file.ReplaceItems.ForEach(delegate(XmItem x)
                {
                    file.ExpandReplaceOldTopTailUsage(x, null, null, resolveMergedbc);
                    file.ExpandReplaceNewTopHemUsage(x, null, null, resolveMergedbc);
                });
                // Keeps the order of targetItems. An item passes if it has no DETail, if its
                // operation is an add, or if its original key derived from DETail is among the
                // collected keys; for example, a non-add item whose key was never reached is
                // dropped and gets no check message.
                List<NewDekwItem> filtered = new List<NewDekwItem>(targetItems.Count);
                foreach (NewDekwItem item2 in targetItems)
                {
                    if (item2.DETail == null)
                    {
                        filtered.Add(item2);
                    }
                    else if (item2.DETail.OprIsAdd)
                    {
                        filtered.Add(item2);
                    }
                    else if (keys.Contains(DekwSupplementDependencyIndex.GetOriginalActFromBG(item2.DETail, this.CurDocument)))
                    {
                        filtered.Add(item2);
                    }
                }
                NewDekwFile.AddDebhCheckMessages(file, filtered);
            }
        }

        /// <summary>
        /// The optional file lists default to null and are passed on unchanged to CheckDataReverse.
        /// </summary>
        public void CheckDocumentReverse(NewDekwFile NewDekwFile, List<NewDekwItem> NewDekwItems, IList<NewDekwFile> forwardPrefixFiles = null, IList<NewDekwFile> reverseSuffixFiles = null)
        {
            NewDekwFile.CheckDataReverse(NewDekwFile, NewDekwItems, forwardPrefixFiles, reverseSuffixFiles);
        }
    }
}
