using RaldaZa.QD2013;
using DevExpress.XtraTreeList.Nodes;
using App.CellStyles;
using App.Registry;
using App.CatalogCommands;

namespace App.QuotaCode
{
	/// <summary>
	/// 目录.消耗量编码
	/// </summary>
	[Cmd("目录.消耗量编码")]
	internal class ConsumptionCodeAction : CatalogCommand
	{
		/// <summary>
		/// The consumption lines (工料机) without a code of the bill items of the active catalog and the
		/// catalogs under it get one: the code of a coded line of the same name, spec and unit in the
		/// project, else the next free supplementary code (BC001, BC002, ...). The project counts as
		/// changed when a line got one.
		/// </summary>
		public override IHistoryMemento PerformAction(IDocumentWorkspace workspace)
		{
			var codes = new System.Collections.Generic.Dictionary<string, string>();
			var used = new System.Collections.Generic.HashSet<string>();
			workspace.Document.ForEachXmItems(xmItem =>
			{
				if (xmItem.HLItems != null)
					foreach (RaldaZa.QD2013.Model.HLItem line in xmItem.HLItems)
						if (!string.IsNullOrEmpty(line.BH))
						{
							used.Add(line.BH);
							if (!codes.ContainsKey(Key(line)))
								codes[Key(line)] = line.BH;
						}
			}, true, true);
			int changed = 0, serial = 0;
			GetCatalog(workspace).ForEachXmItems(xmItem =>
			{
				if (xmItem.HLItems == null)
					return;
				foreach (RaldaZa.QD2013.Model.HLItem line in xmItem.HLItems)
				{
					if (!string.IsNullOrEmpty(line.BH))
						continue;
					string code;
					if (!codes.TryGetValue(Key(line), out code))
					{
						do code = "BC" + (++serial).ToString("000"); while (used.Contains(code));
						used.Add(code);
						codes[Key(line)] = code;
					}
					line.BH = code;
					changed++;
				}
			}, true, true);
			if (changed > 0)
				CatalogsChanged(workspace);
			return null;
		}

		private static string Key(RaldaZa.QD2013.Model.HLItem line)
		{
			return line.MC + "\u0001" + line.GG + "\u0001" + line.DW;
		}
	}
}
