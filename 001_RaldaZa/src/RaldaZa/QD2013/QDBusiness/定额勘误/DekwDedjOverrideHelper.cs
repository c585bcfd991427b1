/*
 * Works out the effective quota values for one quota number from the correction files of a dekw
 * set. BuildEffectiveValues sorts the files by bh and gathers every NewKwDedj whose debh matches.
 * Each one is wrapped in a DedjChainStep that records whether its file is in executedFiles, and
 * ResolveChain uses those flags to pick the name. L1, DefVal, DefNumVal and FindSubStr come from
 * the old side of the matching entries, so only Mc depends on which files are executed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.WorkSpace.Units;

namespace RaldaZa.QD2013.QDBusiness.定额勘误
{
	public static partial class DekwDedjOverrideHelper
	{
		/// <summary>
		/// Holds both sides of one NewKwDedj entry plus the executed flag of its file; AsNew and
		/// AsOld copy one side into the unprefixed properties and leave the Old* and New*
		/// properties of the copy unset.
		/// </summary>
		private sealed class DedjChainStep
		{
			public string OldMc { get; private set; }

			public string NewMc { get; private set; }

			public double? OldL1 { get; private set; }

			public double? NewL1 { get; private set; }

			public double? OldDefVal { get; private set; }

			public double? NewDefVal { get; private set; }

			public string OldDefNumVal { get; private set; }

			public string NewDefNumVal { get; private set; }

			public string OldFindSubStr { get; private set; }

			public string NewFindSubStr { get; private set; }

			public bool FileExecuted { get; private set; }

			public string Mc { get; private set; }

			public double? L1 { get; private set; }

			public double? DefVal { get; private set; }

			public string DefNumVal { get; private set; }

			public string FindSubStr { get; private set; }

			public DedjChainStep(NewKwDedj dedj, bool fileExecuted)
			{
				OldMc = (dedj.oldmc ?? string.Empty);
				NewMc = (dedj.newmc ?? string.Empty);
				OldL1 = ParseNullableDouble(dedj.oldl1);
				NewL1 = ParseNullableDouble(dedj.newl1);
				OldDefVal = ParseNullableDouble(dedj.oldVal);
				NewDefVal = ParseNullableDouble(dedj.newVal);
				OldDefNumVal = dedj.oldNumVal;
				NewDefNumVal = dedj.newNumVal;
				OldFindSubStr = dedj.oldFindsubstr;
				NewFindSubStr = dedj.newFindsubstr;
				FileExecuted = fileExecuted;
			}

			private DedjChainStep()
			{
			}

			public DedjChainStep AsNew()
			{
				return new DedjChainStep
				{
					Mc = NewMc,
					L1 = NewL1,
					DefVal = NewDefVal,
					DefNumVal = NewDefNumVal,
					FindSubStr = NewFindSubStr,
					FileExecuted = FileExecuted
				};
			}

			public DedjChainStep AsOld()
			{
				return new DedjChainStep
				{
					Mc = OldMc,
					L1 = OldL1,
					DefVal = OldDefVal,
					DefNumVal = OldDefNumVal,
					FindSubStr = OldFindSubStr,
					FileExecuted = FileExecuted
				};
			}
		}

		public static DekwDedjEffectiveValues BuildEffectiveValues(IEnumerable<NewDekwFile> files, ICollection<NewDekwFile> executedFiles, string debh)
		{
			// A null files sequence gives an empty list; null files are dropped and the rest are
			// ordered by bh, so steps follow file order.
			List<NewDekwFile> source = (files == null) ? new List<NewDekwFile>() : (from f in files
			where f != null
			orderby f.bh
			select f).ToList();
			if (!source.Any())
			{
				return new DekwDedjEffectiveValues();
			}
			List<DedjChainStep> list = new List<DedjChainStep>();
			List<double?> list3 = new List<double?>();
			List<double?> list4 = new List<double?>();
			List<string> list5 = new List<string>();
			List<string> list6 = new List<string>();
			foreach (NewDekwFile newDekwFile in source)
			{
				if (newDekwFile.deds != null)
				{
					foreach (NewKwDedj newKwDedj in newDekwFile.deds)
					{
						if (newKwDedj != null && string.Equals(newKwDedj.debh, debh, StringComparison.OrdinalIgnoreCase))
						{
							// Membership goes through executedFiles.Contains, so it follows that
							// collection's equality for NewDekwFile; a file holding several
							// matching entries adds one step for each.
							bool fileExecuted = executedFiles != null && executedFiles.Contains(newDekwFile);
							list.Add(new DedjChainStep(newKwDedj, fileExecuted));
							list3.Add(ParseNullableDouble(newKwDedj.oldl1));
							list4.Add(ParseNullableDouble(newKwDedj.oldVal));
							if (!string.IsNullOrWhiteSpace(newKwDedj.oldNumVal))
							{
								list5.Add(newKwDedj.oldNumVal.Trim());
							}
							if (!string.IsNullOrWhiteSpace(newKwDedj.oldFindsubstr))
							{
								list6.Add(newKwDedj.oldFindsubstr.Trim());
							}
						}
					}
				}
			}
			if (!list.Any<DedjChainStep>())
			{
				return new DekwDedjEffectiveValues();
			}
			DekwDedjEffectiveValues dekwDedjEffectiveValues = ResolveChain(list);
			// L1 and DefVal become null if any matching step's old text yields null from
			// ParseNullableDouble; otherwise they take the last step's value. Example: texts
			// parsing to 2 then 3 give 3.
			dekwDedjEffectiveValues.L1 = (list3.Contains(null) ? ((double?)null) : list3.Last());
			dekwDedjEffectiveValues.DefVal = (list4.Contains(null) ? ((double?)null) : list4.Last());
			dekwDedjEffectiveValues.DefNumVal = (list5.Count > 0) ? list5.Last() : null;
			dekwDedjEffectiveValues.FindSubStr = (list6.Count > 0) ? list6.Last() : null;
			return dekwDedjEffectiveValues;
		}

		private static DekwDedjEffectiveValues ResolveChain(IList<DedjChainStep> steps)
		{
			if (steps == null || steps.Count == 0)
			{
				return new DekwDedjEffectiveValues();
			}
			int num = steps.Count - 1;
			while (num >= 0 && !steps[num].FileExecuted)
			{
				num--;
			}
			// With no executed file, the name is the first step's OldMc, untrimmed and possibly
			// empty.
			if (num < 0)
			{
				return new DekwDedjEffectiveValues
				{
					Mc = steps[0].OldMc
				};
			}
			// Scans forward from the last executed step, later unexecuted steps included, for a
			// non-blank NewMc. Example: [executed, NewMc blank, OldMc "P"] then [unexecuted, NewMc
			// "Q"] gives num 0 and returns "Q".
			for (int i = num; i < steps.Count; i++)
			{
				if (!string.IsNullOrWhiteSpace(steps[i].NewMc))
				{
					return new DekwDedjEffectiveValues
					{
						Mc = steps[i].NewMc.Trim()
					};
				}
			}
			// With no NewMc from there on, falls back to the nearest non-blank OldMc at or before
			// the last executed step; if all are blank, the result is empty.
			for (int j = num; j >= 0; j--)
			{
				if (!string.IsNullOrWhiteSpace(steps[j].OldMc))
				{
					return new DekwDedjEffectiveValues
					{
						Mc = steps[j].OldMc.Trim()
					};
				}
			}
			return new DekwDedjEffectiveValues();
		}
	}
}
