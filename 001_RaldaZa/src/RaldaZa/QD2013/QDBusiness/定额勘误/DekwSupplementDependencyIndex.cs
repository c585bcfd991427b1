/*
 * Records which BhFw and Clbh pairs had a line established by earlier correction files, and
 * answers lookups against that record. The factories walk each file's operation list and turn
 * every DekwCommonHlOpr into an entry that establishes when XskOldValue is 0; DekwSupplementHlOpr
 * entries are added as never establishing. HasEstablishedHlForDebh and HasEstablishedHl match
 * entries by ordinal comparison and count only establishing entries. The three-argument Build also
 * keeps a Document, so that Resolve can find the project's rations with the same code and pass
 * each one, with its sub-project, to the given callbacks.
 */
using RaldaZa.QD2013.Model.定额勘误.Oprs;
using RaldaZa.QD2013.WorkSpace.Units;
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDBusiness.定额勘误
{
    public sealed class DekwSupplementDependencyIndex : IDisposable
    {
        /// <summary>
        /// Entries in build order; the reverse factory puts the suffix files' entries first.
        /// Dispose empties the list, after which every lookup returns false.
        /// </summary>
        private readonly List<EstablishmentOp> _ops;

        private DekwSupplementDependencyIndex(List<EstablishmentOp> ops)
        {
            _ops = ops ?? new List<EstablishmentOp>();
        }

        /// <summary>
        /// Forward index: skips null files, files with IsFk set, null operation lists, null or
        /// deleted operations, and anything that is not a DekwCommonHlOpr. A null BhFw or Clbh is
        /// stored as an empty string. For example, one file with two common operations whose
        /// XskOldValue are 0 and 1.5 gives two entries, of which only the first establishes.
        /// </summary>
        public static DekwSupplementDependencyIndex Build(IEnumerable<NewDekwFile> priorForwardFiles)
        {
            var list = new List<EstablishmentOp>();
            if (priorForwardFiles != null)
            {
                foreach (var nf in priorForwardFiles)
                {
                    if (nf == null || nf.IsFk)
                    {
                        continue;
                    }

                    if (nf.NewDekwOprsList == null)
                    {
                        continue;
                    }

                    for (var i = 0; i < nf.NewDekwOprsList.Count; i++)
                    {
                        var opr = nf.NewDekwOprsList[i];
                        if (opr == null || opr.Deleted)
                        {
                            continue;
                        }

                        var hlOpr = opr as DekwCommonHlOpr;
                        if (hlOpr == null)
                        {
                            continue;
                        }

                        var debh = opr.BhFw ?? "";
                        var clbh = hlOpr.Clbh ?? "";
                        list.Add(new EstablishmentOp(debh, clbh, hlOpr.XskOldValue == 0));
                    }
                }
            }

            return new DekwSupplementDependencyIndex(list);
        }

        /// <summary>
        /// Reverse index built in a fixed order: entries from reverseSuffixFiles, then from the
        /// current file, then from forwardPrefixFiles. The suffix and prefix files keep deleted
        /// operations and contribute both common and supplement operations, taking the code from
        /// BhFw or, when that is blank, from FormerBhFw. The current file contributes only live
        /// common operations and uses BhFw alone.
        /// </summary>
        public static DekwSupplementDependencyIndex BuildReverseRestoreSuppressIndex(
            NewDekwFile currentFile,
            IList<NewDekwFile> forwardPrefixFiles,
            IList<NewDekwFile> reverseSuffixFiles)
        {
            var opsForward = new List<EstablishmentOp>();
            var opsReverse = new List<EstablishmentOp>();

            if (reverseSuffixFiles != null)
            {
                for (var i = 0; i < reverseSuffixFiles.Count; i++)
                {
                    var nf = reverseSuffixFiles[i];
                    if (nf == null || nf.IsFk || nf.NewDekwOprsList == null)
                    {
                        continue;
                    }

                    for (var j = 0; j < nf.NewDekwOprsList.Count; j++)
                    {
                        var opr = nf.NewDekwOprsList[j];
                        if (opr is DekwCommonHlOpr hlOpr)
                        {
                            var debh = FirstNonEmpty(opr.BhFw, opr.FormerBhFw);
                            var clbh = hlOpr.Clbh ?? "";
                            opsReverse.Add(new EstablishmentOp(debh, clbh, hlOpr.XskOldValue == 0));
                        }
                        else if (opr is DekwSupplementHlOpr suppl)
                        {
                            var debh = FirstNonEmpty(opr.BhFw, opr.FormerBhFw);
                            var clbh = suppl.Clbh ?? "";
                            // Supplement operations never establish, so they sit in the list
                            // without ever matching the lookups below.
                            opsReverse.Add(new EstablishmentOp(debh, clbh, false));
                        }
                    }
                }
            }

            if (currentFile != null && !currentFile.IsFk && currentFile.NewDekwOprsList != null)
            {
                for (var i = 0; i < currentFile.NewDekwOprsList.Count; i++)
                {
                    var opr = currentFile.NewDekwOprsList[i];
                    if (opr == null || opr.Deleted)
                    {
                        continue;
                    }

                    if (opr is DekwCommonHlOpr hlOpr)
                    {
                        var debh = opr.BhFw ?? "";
                        var clbh = hlOpr.Clbh ?? "";
                        opsForward.Add(new EstablishmentOp(debh, clbh, hlOpr.XskOldValue == 0));
                    }
                }
            }

            if (forwardPrefixFiles != null)
            {
                for (var i = 0; i < forwardPrefixFiles.Count; i++)
                {
                    var nf = forwardPrefixFiles[i];
                    if (nf == null || nf.IsFk || nf.NewDekwOprsList == null)
                    {
                        continue;
                    }

                    for (var j = 0; j < nf.NewDekwOprsList.Count; j++)
                    {
                        var opr = nf.NewDekwOprsList[j];
                        if (opr is DekwCommonHlOpr hlOpr)
                        {
                            var debh = FirstNonEmpty(opr.BhFw, opr.FormerBhFw);
                            var clbh = hlOpr.Clbh ?? "";
                            opsForward.Add(new EstablishmentOp(debh, clbh, hlOpr.XskOldValue == 0));
                        }
                        else if (opr is DekwSupplementHlOpr suppl)
                        {
                            var debh = FirstNonEmpty(opr.BhFw, opr.FormerBhFw);
                            var clbh = suppl.Clbh ?? "";
                            opsForward.Add(new EstablishmentOp(debh, clbh, false));
                        }
                    }
                }
            }

            // The lookups scan every entry and stop at the first match, so their answers do not
            // depend on this order.
            opsReverse.AddRange(opsForward);
            return new DekwSupplementDependencyIndex(opsReverse);
        }

        /// <summary>
        /// True when any establishing entry has exactly this code, compared ordinally and
        /// case-sensitively. A null, empty or whitespace code, or an empty index, gives false.
        /// </summary>
        public bool HasEstablishedHlForDebh(string debh)
        {
            if (_ops == null || _ops.Count == 0 || string.IsNullOrWhiteSpace(debh))
            {
                return false;
            }

            for (var i = 0; i < _ops.Count; i++)
            {
                var op = _ops[i];
                if (string.Equals(op.BhFw, debh, StringComparison.Ordinal) && op.Establish)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Requires an establishing entry that matches both codes exactly. Unlike the single-code
        /// lookup there is no blank check. Stored codes are never null, so a null argument never
        /// matches, whereas empty strings can match entries built from null codes:
        /// HasEstablishedHl("", "") finds an establishing entry whose operation had no codes.
        /// </summary>
        public bool HasEstablishedHl(string debh, string clbh)
        {
            if (_ops == null || _ops.Count == 0)
            {
                return false;
            }

            for (var i = 0; i < _ops.Count; i++)
            {
                var op = _ops[i];
                if (!op.Establish)
                {
                    continue;
                }

                if (!string.Equals(op.BhFw, debh, StringComparison.Ordinal))
                {
                    continue;
                }

                if (!string.Equals(op.Clbh, clbh, StringComparison.Ordinal))
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the first value that is not null, empty or whitespace, or else an empty string;
        /// for example, ("  ", "A1") gives A1 and (null, null) gives an empty string.
        /// </summary>
        private static string FirstNonEmpty(params string[] values)
        {
            if (values == null)
            {
                return "";
            }

            for (var i = 0; i < values.Length; i++)
            {
                if (!string.IsNullOrWhiteSpace(values[i]))
                {
                    return values[i];
                }
            }

            return "";
        }

        /// <summary>
        /// Project searched by Resolve; it is set only by the three-argument Build and cleared by
        /// Dispose.
        /// </summary>
        private Document _document;

        /// <summary>
        /// The index of the prior files against the project: forward (the files' own steps) or, with reverse, the
        /// steps the files would restore.
        /// </summary>
        public static DekwSupplementDependencyIndex Build(IEnumerable<NewDekwFile> priorForwardFiles, Document document, bool reverse)
        {
            // In reverse mode the files are passed only as suffix files, with no current file and
            // no prefix. Their entries therefore come from both common and supplement operations,
            // deleted ones included.
            var index = reverse
                ? BuildReverseRestoreSuppressIndex(null, null, priorForwardFiles == null ? null : priorForwardFiles.ToList())
                : Build(priorForwardFiles);
            index._document = document;
            return index;
        }

        /// <summary>
        /// The project's rations of the code of de on which a prior file established a line; each is handed to the
        /// collectors given.
        /// </summary>
        public IEnumerable<XmItem> Resolve(XmItem de, Action<XmItem> keep, Action<Fxgc> keepFxgc, EstablishIndexResolveMergedbc next)
        {
            // Nothing is resolved unless some prior file established a line for this ration's
            // code; otherwise an empty list is returned and no callback runs.
            if (de == null || !HasEstablishedHlForDebh(de.BH))
            {
                return new List<XmItem>();
            }

            // Every ration in the project with the same code is returned, not just de. For each
            // one, keep runs first, then keepFxgc when a sub-project is found, then next. FxgcOf
            // scans all sub-projects for each ration, so the cost grows with rations times
            // sub-projects.
            var found = NewDekwFile.GetRations(_document).Where(x => x.BH == de.BH).ToList();
            foreach (var x in found)
            {
                if (keep != null) keep(x);
                var fxgc = FxgcOf(x, _document);
                if (keepFxgc != null && fxgc != null) keepFxgc(fxgc);
                if (next != null) next(x);
            }

            return found;
        }

        /// <summary>
        /// Keys of a ration: its original code (what a correction file names).
        /// </summary>
        public static void AddAllReplaceKeysOfPhysical(HashSet<string> keys, XmItem de, Document document)
        {
            // A null ration, or one with an empty code, adds nothing; the HashSet drops
            // duplicates, so the same code added twice leaves one key.
            var key = GetOriginalActFromBG(de, document);
            if (!string.IsNullOrEmpty(key))
            {
                keys.Add(key);
            }
        }

        /// <summary>
        /// Keys of a sub-project: those of every ration under its items.
        /// </summary>
        public static void AddAllReplaceKeysOfFxgc(HashSet<string> keys, Fxgc fxgc, Document document)
        {
            if (fxgc == null)
            {
                return;
            }

            // Only the second level is keyed: for each item under the sub-project, the rations
            // among its children. Items directly under the sub-project contribute nothing
            // themselves, and a null sub-project adds nothing.
            foreach (XmItem x in fxgc.XmItems)
            {
                foreach (XmItem de in x.XmItems)
                {
                    AddAllReplaceKeysOfPhysical(keys, de, document);
                }
            }
        }

        /// <summary>
        /// The code the ration had in the library: the code it carries.
        /// </summary>
        public static string GetOriginalActFromBG(XmItem de, Document document)
        {
            return de == null ? null : de.BH;
        }

        /// <summary>
        /// The sub-project of the project whose items hold the ration, if any.
        /// </summary>
        public static Fxgc FxgcOf(XmItem de, Document document)
        {
            if (de == null || document == null)
            {
                return null;
            }

            // Candidate catalogs are those that GetSelfAndChildby selects as Fxgc, which is why
            // the cast below succeeds. A ration matches when it is one of the catalog's items or a
            // direct child of one; deeper nesting is not searched, and the first matching
            // sub-project wins.
            foreach (GcCatalog catalog in document.GetSelfAndChildby(c => c is Fxgc))
            {
                foreach (XmItem x in catalog.XmItems)
                {
                    if (x == de || x.XmItems.Contains(de))
                    {
                        return (Fxgc)catalog;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// After Dispose the entry list is empty, so both lookups return false and Resolve returns
        /// an empty list.
        /// </summary>
        public void Dispose()
        {
            _ops.Clear();
            _document = null;
        }

        /// <summary>
        /// Immutable entry holding a code pair and whether that pair established a line. Null codes
        /// are stored as empty strings, so comparisons never see null.
        /// </summary>
        private sealed class EstablishmentOp
        {
            public EstablishmentOp(string bhFw, string clbh, bool establish)
            {
                BhFw = bhFw ?? "";
                Clbh = clbh ?? "";
                Establish = establish;
            }

            public string BhFw { get; }
            public string Clbh { get; }
            public bool Establish { get; }
        }
    }

    /// <summary>
    /// Hands a ration reached by a correction file to the prior files' index.
    /// </summary>
    public delegate void EstablishIndexResolveMergedbc(XmItem de);
}
