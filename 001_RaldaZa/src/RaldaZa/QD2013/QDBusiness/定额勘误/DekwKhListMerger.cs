/*
 * Rebuilds the list of KdHsItem entries for one quota by replaying that quota's dekw corrections
 * over a copy of a base list. Merge clones baseList, then walks the files of de.fIleTz in bh order
 * and, within each file, the kwde entries for de.DeBh in bh order. For each entry it removes items
 * named in delkh, adds or updates items from khs, and in the replace flow restores deleted items.
 * AddFromKwkh matches items on bh, quotaId and de_bh and saves prior values into the old* fields
 * before overwriting them. DedupeByName ends the run by keeping one item per name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.WorkSpace.Units;

namespace RaldaZa.QD2013.QDBusiness.定额勘误
{
	public static class DekwKhListMerger
	{
		public static List<KdHsItem> Merge(IList<KdHsItem> baseList, XmItem de)
		{
			// Works on clones, so the updates below change the copies and not the caller's
			// baseList items.
			List<KdHsItem> list = CloneList(baseList);
			string debh = de.DeBh ?? string.Empty;
			List<NewDekwFile> source = (from f in de.fIleTz ?? new List<NewDekwFile>()
			where f != null
			orderby f.bh
			select f).ToList<NewDekwFile>();
			foreach (NewDekwFile file in source)
			{
				List<NewKwde> list2 = (file.kwde ?? new List<NewKwde>()).Where(delegate(NewKwde k)
				{
					string debh3 = k.debh;
					return string.Equals((debh3 != null) ? debh3.Trim() : null, debh, StringComparison.OrdinalIgnoreCase);
				}).ToList<NewKwde>();
				// When any file holds a kwde for this quota, the scan stops and the corrections
				// below are applied.
				if (list2.Count > 0)
				{
					break;
				}
				bool targetHasOpr = (file.opr ?? new List<NewKwqgz>()).Any(delegate(NewKwqgz o)
				{
					string debh3 = o.debh;
					return string.Equals((debh3 != null) ? debh3.Trim() : null, debh, StringComparison.OrdinalIgnoreCase);
				});
				// The scan also stops when any file has an opr entry for this quota.
				if (targetHasOpr)
				{
					break;
				}
			}
			foreach (NewDekwFile newDekwFile in from f in de.fIleTz ?? new List<NewDekwFile>()
			where f != null
			orderby f.bh
			select f)
			{
				// Entries are matched on trimmed debh ignoring case and applied in bh order, so a
				// later entry's changes override an earlier one's for the same item.
				foreach (NewKwde kwde in (from k in newDekwFile.kwde ?? new List<NewKwde>()
				where string.Equals((k.debh ?? string.Empty).Trim(), debh, StringComparison.OrdinalIgnoreCase)
				orderby k.bh
				select k).ToList<NewKwde>())
				{
					// flag marks the replace flow, meaning a khreplace item whose khNameOld is one
					// of the two literals HasReplaceKhFlow checks. flag2 records that a delkh
					// entry flagged by isGl has been seen for this kwde, and it stays set across
					// that kwde's replace items.
					bool flag = HasReplaceKhFlow(kwde);
					bool flag2 = false;
					if (flag)
					{
						foreach (NewKwkh newKwkh in kwde.delkh ?? new List<NewKwkh>())
						{
							RemoveByName(list, newKwkh.khName);
						}
					}
					if (flag)
					{
						// For each replace item in bh order, all khs are added again and every
						// delkh entry is restored; repeated adds hit the same bh, quotaId and
						// de_bh key and update rather than duplicate.
						foreach (NewDekwKh_Replace replaceItem in (from r in kwde.khreplace ?? new List<NewDekwKh_Replace>()
						orderby r.bh
						select r).ToList<NewDekwKh_Replace>())
						{
							bool flag3 = (replaceItem.khNameOld ?? string.Empty).Trim() == "可换人1";
							foreach (NewKwkh kh in kwde.khs ?? new List<NewKwkh>())
							{
								AddFromKwkh(list, kh, debh, kwde.bh, true);
							}
							foreach (NewKwkh deleteKh in kwde.delkh ?? new List<NewKwkh>())
							{
								if (!(flag3 && !flag2) || list.All((KdHsItem x) => x.bh != deleteKh.bh || x.quotaId != debh || x.de_bh != kwde.bh))
								{
									RestoreDeletedKh(list, deleteKh, debh, kwde.bh);
								}
								if (deleteKh.isGl == "是")
								{
									flag2 = true;
								}
							}
						}
						continue;
					}
					// Without the replace flow, the kwde removes its delkh names and then adds or
					// updates its khs.
					foreach (NewKwkh deleteKh2 in kwde.delkh ?? new List<NewKwkh>())
					{
						RemoveByName(list, deleteKh2.khName);
					}
					foreach (NewKwkh kh2 in kwde.khs ?? new List<NewKwkh>())
					{
						AddFromKwkh(list, kh2, debh, kwde.bh, false);
					}
				}
			}
			return DedupeByName(list);
		}

		private static List<KdHsItem> DedupeByName(List<KdHsItem> list)
		{
			// Drops items with null or blank names, groups the rest by trimmed name
			// case-sensitively in order of first appearance, and keeps each group's last item.
			// Example: ["a", " a", "b"] gives " a" then "b".
			return (from x in list
			where x != null && !string.IsNullOrWhiteSpace(x.name)
			group x by x.name.Trim() into g
			select g.Last<KdHsItem>()).ToList<KdHsItem>();
		}

		private static void ProcessKwdeKhForward(List<KdHsItem> list, NewKwde kwde, string debh)
		{
			foreach (NewKwkh kh in kwde.khs ?? new List<NewKwkh>())
			{
				AddFromKwkh(list, kh, debh, kwde.bh, HasReplaceKhFlow(kwde));
			}
			foreach (NewKwkh kwkh in kwde.delkh ?? new List<NewKwkh>())
			{
				RemoveByName(list, kwkh.khName);
			}
			foreach (NewDekwKh_Replace newDekwKh_Replace in (from r in kwde.khreplace ?? new List<NewDekwKh_Replace>()
			orderby r.bh
			select r).ToList<NewDekwKh_Replace>())
			{
				RemoveByName(list, newDekwKh_Replace.khNameOld);
				bool hasReplaceKhFlow2 = string.Equals((newDekwKh_Replace.khNameOld ?? string.Empty).Trim(), "可换人2", StringComparison.OrdinalIgnoreCase);
				foreach (NewKwkh kh2 in kwde.khs ?? new List<NewKwkh>())
				{
					AddFromKwkh(list, kh2, debh, kwde.bh, hasReplaceKhFlow2);
				}
			}
		}

		private static void ProcessKwdeKhReverse(List<KdHsItem> list, NewKwde kwde, string debh)
		{
			if (HasReplaceKhFlow(kwde))
			{
				foreach (NewKwkh kh in (from k in kwde.khs ?? new List<NewKwkh>()
				orderby k.bh descending
				select k).ToList<NewKwkh>())
				{
					RemoveByName(list, kh.khName);
				}
			}
			foreach (NewKwkh deleteKh in kwde.delkh ?? new List<NewKwkh>())
			{
				RestoreDeletedKh(list, deleteKh, debh, kwde.bh);
			}
			foreach (NewDekwKh_Replace newDekwKh_Replace in (from r in kwde.khreplace ?? new List<NewDekwKh_Replace>()
			orderby r.bh descending
			select r).ToList<NewDekwKh_Replace>())
			{
				AddFromKwkh(list, new NewKwkh
				{
					khName = newDekwKh_Replace.khNameOld,
					khNum = newDekwKh_Replace.khNumOld,
					khType = newDekwKh_Replace.khTypeOld,
					price = newDekwKh_Replace.priceOld ?? ""
				}, debh, kwde.bh, false);
				RemoveByName(list, newDekwKh_Replace.khNameOld);
			}
		}

		/// <summary>
		/// Adds the deleted item back only when no item already has its bh with this quotaId and
		/// de_bh; bh is compared here untrimmed and case-sensitively, unlike in AddFromKwkh.
		/// </summary>
		private static void RestoreDeletedKh(List<KdHsItem> list, NewKwkh deleteKh, string debh, string bhFw)
		{
			if (list.All((KdHsItem x) => x.bh != deleteKh.bh || x.quotaId != debh || x.de_bh != bhFw))
			{
				AddFromKwkh(list, deleteKh, debh, bhFw, false);
			}
		}

		private static bool HasReplaceKhFlow(NewKwde kwde)
		{
			// True when any khreplace item's trimmed khNameOld equals one of the two literals,
			// ignoring case; a null khreplace gives false.
			return (kwde.khreplace ?? new List<NewDekwKh_Replace>()).Any((NewDekwKh_Replace r) => string.Equals((r.khNameOld ?? string.Empty).Trim(), "可换人1", StringComparison.OrdinalIgnoreCase) || string.Equals((r.khNameOld ?? string.Empty).Trim(), "可换人2", StringComparison.OrdinalIgnoreCase));
		}

		private static void RemoveByName(List<KdHsItem> list, string khName)
		{
			if (string.IsNullOrWhiteSpace(khName))
			{
				return;
			}
			// Compares each stored name as is against the trimmed khName, ignoring case, and
			// removes every match; a blank khName removes nothing.
			list.RemoveAll((KdHsItem x) => string.Equals(x.name, khName.Trim(), StringComparison.OrdinalIgnoreCase));
		}

		private static void AddFromKwkh(List<KdHsItem> list, NewKwkh kh, string debh, string bhFw, bool hasReplaceKhFlow)
		{
			// Only a blank bh on an empty list tries ResolveMatchFromKwdeBhFw; when that finds a
			// code, the new item gets only its old* fields filled and takes that code as bh.
			string text = (kh.bh ?? string.Empty).Trim();
			if (string.IsNullOrWhiteSpace(text) && list.Count == 0)
			{
				string matchFromKwdeBhFw = ResolveMatchFromKwdeBhFw(debh, bhFw);
				if (!string.IsNullOrWhiteSpace(matchFromKwdeBhFw))
				{
					KdHsItem kdHsItem = ToKdHsItemFromOldKh(kh, debh, bhFw);
					kdHsItem.bh = matchFromKwdeBhFw;
					list.Add(kdHsItem);
					return;
				}
			}
			int num;
			// Keyed on bh ignoring case plus exact quotaId and de_bh, so the same kh under another
			// kwde adds a separate item.
			if ((num = list.FindIndex((KdHsItem x) => string.Equals(x.bh, text, StringComparison.OrdinalIgnoreCase) && x.quotaId == debh && x.de_bh == bhFw)) >= 0)
			{
				KdHsItem item = list[num];
				// While oldname is blank, all current values are copied to the old* fields before
				// the overwrite, with num as text or "0" when null; otherwise only the first blank
				// old field among myd, grade, zysb and Qdtype, in that order, is filled.
				if (string.IsNullOrWhiteSpace(item.oldname) && !string.IsNullOrWhiteSpace(item.name) && !string.Equals(item.name, kh.khName, StringComparison.OrdinalIgnoreCase))
				{
					item.oldname = item.name;
					item.oldnum = ((item.num != null) ? item.num.ToString() : "0");
					item.oldmyd = (item.myd ?? string.Empty);
					item.oldgrade = (item.grade ?? string.Empty);
					item.oldzysb = (item.zysb ?? string.Empty);
					item.oldQdtype = (item.Qdtype ?? string.Empty);
				}
				else if (string.IsNullOrWhiteSpace(item.oldname))
				{
					item.oldname = item.name;
					item.oldnum = ((item.num != null) ? item.num.ToString() : "0");
					item.oldmyd = (item.myd ?? string.Empty);
					item.oldgrade = (item.grade ?? string.Empty);
					item.oldzysb = (item.zysb ?? string.Empty);
					item.oldQdtype = (item.Qdtype ?? string.Empty);
				}
				else if (string.IsNullOrWhiteSpace(item.oldmyd) && !string.IsNullOrWhiteSpace(item.myd))
				{
					item.oldmyd = item.myd;
				}
				else if (string.IsNullOrWhiteSpace(item.oldgrade) && !string.IsNullOrWhiteSpace(item.grade))
				{
					item.oldgrade = item.grade;
				}
				else if (string.IsNullOrWhiteSpace(item.oldzysb) && !string.IsNullOrWhiteSpace(item.zysb))
				{
					item.oldzysb = item.zysb;
				}
				else if (string.IsNullOrWhiteSpace(item.oldQdtype) && !string.IsNullOrWhiteSpace(item.Qdtype))
				{
					item.oldQdtype = item.Qdtype;
				}
				ApplyKwkhToItem(item, kh, debh, bhFw);
				return;
			}
			list.Add(ToKdHsItem(kh, debh, bhFw));
		}

		private static KdHsItem ToKdHsItem(NewKwkh kh, string debh, string bhFw)
		{
			KdHsItem result = new KdHsItem();
			ApplyKwkhToItem(result, kh, debh, bhFw);
			return result;
		}

		private static KdHsItem ToKdHsItemFromOldKh(NewKwkh kh, string debh, string bhFw)
		{
			KdHsItem result = new KdHsItem();
			ApplyKwkhToOldKhItem(result, kh, debh, bhFw);
			return result;
		}

		private static void ApplyKwkhToItem(KdHsItem item, NewKwkh kh, string debh, string bhFw)
		{
			// Only bh is trimmed; the name and other texts are copied as given, and de_bh and
			// quotaId take the kwde bh and quota number passed in.
			item.bh = (kh.bh ?? string.Empty).Trim();
			item.name = (kh.khName ?? string.Empty);
			item.num = (double)NumericUtils.TryParseDoubleSOT(kh.khNum ?? "0");
			item.myd = (kh.khType ?? string.Empty);
			item.grade = (kh.degrade ?? string.Empty);
			item.rea = (kh.rea ?? string.Empty);
			item.zysb = (kh.zysb ?? string.Empty);
			item.Qdtype = (kh.Qdtype ?? string.Empty);
			item.de_bh = bhFw;
			item.quotaId = debh;
		}

		private static void ApplyKwkhToOldKhItem(KdHsItem item, NewKwkh kh, string debh, string bhFw)
		{
			item.bh = (kh.bh ?? string.Empty).Trim();
			item.oldname = (kh.khName ?? string.Empty);
			// Unlike ApplyKwkhToItem, this keeps khNum as raw text in oldnum and leaves the
			// current-value fields untouched.
			item.oldnum = (kh.khNum ?? string.Empty);
			item.oldmyd = (kh.khType ?? string.Empty);
			item.oldgrade = (kh.degrade ?? string.Empty);
			item.oldrea = (kh.rea ?? string.Empty);
			item.oldzysb = (kh.zysb ?? string.Empty);
			item.oldQdtype = (kh.Qdtype ?? string.Empty);
			item.de_bh = bhFw;
			item.quotaId = debh;
		}

		private static string ResolveMatchFromKwdeBhFw(string debh, string bhFw)
		{
			// First rule: a bhFw of the form debh-suffix returns the trimmed suffix, ignoring
			// case. Example: debh "A1" and bhFw "a1- 3" give "3".
			if (!string.IsNullOrWhiteSpace(debh) && !string.IsNullOrWhiteSpace(bhFw))
			{
				string text = debh.Trim() + "-";
				if (bhFw.StartsWith(text, StringComparison.OrdinalIgnoreCase))
				{
					return bhFw.Substring(text.Length).Trim();
				}
			}
			// Second rule: takes the text after the first colon and picks the longest trimmed
			// entry of MatchModel's list that ends with a colon plus that text, ignoring case; no
			// hit gives null.
			if (!string.IsNullOrWhiteSpace(bhFw) && bhFw.Contains(":"))
			{
				string suffix = bhFw.Substring(bhFw.IndexOf(":", StringComparison.Ordinal) + 1).Trim();
				if (!string.IsNullOrWhiteSpace(suffix))
				{
					return (from m in new MatchModel().GetMatchList()
					where (m.match ?? string.Empty).Trim().EndsWith(":" + suffix, StringComparison.OrdinalIgnoreCase)
					orderby m.match.Trim().Length descending
					select m.match.Trim()).FirstOrDefault<string>();
				}
			}
			return null;
		}

		private static List<KdHsItem> FilterByMatch(List<KdHsItem> list, string debh)
		{
			List<KdHsItem> list2;
			if ((list2 = (from x in list
			where (x.bh ?? string.Empty).StartsWith("(") && string.Equals((!string.IsNullOrWhiteSpace(x.quotaId)) ? x.quotaId.Trim() : (x.de_bh ?? string.Empty).Trim(), debh, StringComparison.OrdinalIgnoreCase)
			select x).ToList<KdHsItem>()).Count == 0)
			{
				list2 = list;
			}
			return list2;
		}

		private static List<KdHsItem> CloneList(IList<KdHsItem> source)
		{
			return (from x in source ?? new List<KdHsItem>()
			select CloneItem(x)).ToList<KdHsItem>();
		}

		private static KdHsItem CloneItem(KdHsItem source)
		{
			return new KdHsItem
			{
				PID = source.PID,
				bh = source.bh,
				name = source.name,
				num = source.num,
				myd = source.myd,
				grade = source.grade,
				rea = source.rea,
				zysb = source.zysb,
				Qdtype = source.Qdtype,
				de_bh = source.de_bh,
				quotaId = source.quotaId,
				GcId = source.GcId,
				oldname = source.oldname,
				oldnum = source.oldnum,
				oldmyd = source.oldmyd,
				oldgrade = source.oldgrade,
				oldzysb = source.oldzysb,
				oldQdtype = source.oldQdtype,
				oldrea = source.oldrea,
				isvis = source.isvis,
				firstprice = source.firstprice,
				secondprice = source.secondprice,
				予備 = source.予備,
				XgPart = source.XgPart,
				予備1 = source.予備1,
				予備1num = source.予備1num,
				para = source.para
			};
		}
	}
}
