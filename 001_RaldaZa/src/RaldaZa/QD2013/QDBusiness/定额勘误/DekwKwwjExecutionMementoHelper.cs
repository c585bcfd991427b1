/*
 * Decides whether an execution change for a named dekw file should go ahead. Also builds an undo
 * record whose undo asks the adapter in AdapterContainer to rebuild the kwde list for its
 * document.
 */
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.定额勘误;
using RaldaZa.QD2013.WorkSpace.Units;

namespace RaldaZa.QD2013.QDBusiness.定额勘误
{
	public static class DekwKwwjExecutionMementoHelper
	{
		private sealed class DekwKwdeListUpdateMemento : BaseMemento
		{
			private readonly Document _document;

			public DekwKwdeListUpdateMemento(Document document)
			{
				_document = document;
			}

			/// <summary>
			/// Undo does nothing when no DekwFileDetailViewSaveLoadAdapter is set.
			/// </summary>
			public override void UndoIt()
			{
				if (AdapterContainer.DekwFileDetailViewSaveLoadAdapter != null)
				{
					AdapterContainer.DekwFileDetailViewSaveLoadAdapter.RebuildAndRefreshKwdeListFromDekw(_document);
				}
			}

			public override IMemento GenMemento()
			{
				return new DekwKwdeListUpdateMemento(_document);
			}

			public override void FocusToElement(System.Action<object> focusAction)
			{
			}

			public override MementoKind GetKind()
			{
				return MementoKind.定额执行状态;
			}
		}

		public static bool ShouldApply(Dekw dekw, string fileMc, bool targetExecuted)
		{
			if (dekw == null || dekw.fIleTz == null)
			{
				return false;
			}
			List<NewDekwFile> source = (from f in dekw.fIleTz
			where f != null
			orderby f.bh
			select f).ToList<NewDekwFile>();
			// Files are ordered by bh and matched on exact mc; a fileMc matching no file gives
			// true.
			int num = source.FindIndex((NewDekwFile f) => f.mc == fileMc);
			if (num < 0)
			{
				return true;
			}
			bool flag = false;
			// Any kwde in that file or an earlier one whose trimmed debh equals dekw.bh, compared
			// case-sensitively, blocks the change. Example: a kwde for the quota in the second of
			// three files blocks the second and third files but not the first.
			for (int i = 0; i <= num; i++)
			{
				NewDekwFile newDekwFile = source[i];
				for (int j = 0; j < (newDekwFile.kwde ?? new List<NewKwde>()).Count; j++)
				{
					if (!string.Equals((newDekwFile.kwde[j].debh ?? string.Empty).Trim(), (dekw.bh ?? string.Empty).Trim()))
					{
						continue;
					}
					flag = true;
				}
			}
			if (!flag)
			{
				return true;
			}
			return false;
		}

		public static IMemento CreateKwdeListUpdateMemento(Document document)
		{
			return new DekwKwdeListUpdateMemento(document);
		}
	}
}
