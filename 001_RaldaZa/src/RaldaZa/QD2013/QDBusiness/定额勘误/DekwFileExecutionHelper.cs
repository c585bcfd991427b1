/*
 * Finds dekw files whose recorded execution state disagrees with what their opr hs and ps values
 * imply. WouldExecuteOpr compares those two values as booleans. The two Get methods run that test
 * per item or per opr entry, after TryGetOprStateFromKwqgz or TryGetOprState supply the current
 * and target states. Each differing file is reported once per target state.
 */
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.WorkSpace.Units;

namespace RaldaZa.QD2013.QDBusiness.定额勘误
{
	public static partial class DekwFileExecutionHelper
	{
		public static bool WouldExecuteOpr(NewDekwItem kwx)
		{
			if (kwx == null)
			{
				return false;
			}
			// Takes the first non-blank hs and ps texts, and both must parse as bool, so "True"
			// and "true" agree while any other text gives false. Example: hs "true", ps "False"
			// gives false.
			string text = (from _ in kwx.hs
			where !string.IsNullOrWhiteSpace(_)
			select _).FirstOrDefault<string>();
			if (!bool.TryParse(text, out var val))
			{
				return false;
			}
			string text2 = (from _ in kwx.ps
			where !string.IsNullOrWhiteSpace(_)
			select _).FirstOrDefault<string>();
			if (!bool.TryParse(text2, out var val2))
			{
				return false;
			}
			return val == val2;
		}

		public static List<DekwFileExecutionChange> GetPendingExecutionChanges(IEnumerable<NewDekwItem> groups)
		{
			List<DekwFileExecutionChange> list = new List<DekwFileExecutionChange>();
			if (groups == null)
			{
				return list;
			}
			foreach (NewDekwItem kwx in groups)
			{
				if (!TryGetOprStateFromKwqgz(kwx, out var isExecuted, out var targetExecuted))
				{
					continue;
				}
				bool flag = WouldExecuteOpr(kwx);
				if (isExecuted != flag)
				{
					DekwFileExecutionChange item = new DekwFileExecutionChange
					{
						FileMc = kwx.mc,
						TargetExecuted = targetExecuted
					};
					// Dedupes on FileMc and TargetExecuted together, so one file can appear twice
					// with opposite targets.
					if (!list.Any((DekwFileExecutionChange x) => x.FileMc == item.FileMc && x.TargetExecuted == item.TargetExecuted))
					{
						list.Add(item);
					}
				}
			}
			return list;
		}

		public static List<DekwFileExecutionChange> GetPendingExecutionChangesFromFileTz(IEnumerable<NewDekwFile> files)
		{
			List<DekwFileExecutionChange> list = new List<DekwFileExecutionChange>();
			if (files == null)
			{
				return list;
			}
			foreach (NewDekwFile newDekwFile in files)
			{
				foreach (NewKwqgz opr in newDekwFile.opr ?? new List<NewKwqgz>())
				{
					if (!TryGetOprState(opr, out var isExecuted, out var targetExecuted))
					{
						continue;
					}
					// Wraps this opr's single ps and hs in a temporary item so that
					// WouldExecuteOpr applies unchanged to each opr of the file.
					NewDekwItem kwx = new NewDekwItem
					{
						mc = newDekwFile.mc,
						ps = new string[1] { opr.ps },
						hs = new string[1] { opr.hs }
					};
					bool flag = WouldExecuteOpr(kwx);
					if (isExecuted != flag)
					{
						DekwFileExecutionChange item = new DekwFileExecutionChange
						{
							FileMc = newDekwFile.mc,
							TargetExecuted = targetExecuted
						};
						if (!list.Any((DekwFileExecutionChange x) => x.FileMc == item.FileMc && x.TargetExecuted == item.TargetExecuted))
						{
							list.Add(item);
						}
					}
				}
			}
			return list;
		}
	}
}
