/*
 * Fills a saved XML template with one project's cost data and writes it back to the same file.
 * ExportXmXml adds an XML declaration to XmlResult, loads the file that Auxiliary.GetPath(3, ...)
 * names, and hands the GCZJZC root to DoExport_vGCZJZC for the first document in Document.ZBGCs.
 * Under that root it writes a ZYXM block sorted by catalog kind, then GCXX project totals. Nested
 * under GCXX go DXGC and DWGC totals, which come only from the first ZYGC and that ZYGC's first
 * catalog. Beneath those it writes a ZYFBFXQD row list, and BBType picks which of two row builders
 * fills it. Attributes and child elements are added through the AddAttribute, AddAttributeDec and
 * AddChildElement helpers of the partial class, so every number is written with the "0.#####"
 * format.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using QB.Core.ViewModels;
using QB.Model;
using QB.Core.EnumType;

namespace QB.Core.Controllers
{
	partial class ZYSettingsController
	{
		/// <summary>
		/// The declaration goes into the in-memory XmlResult document, not into the file; the file
		/// is read, changed in memory and saved over itself at the end.
		/// </summary>
		public void ExportXmXml()
		{
			DataManager.Current.CheckLoggedIn(null, false);
			DataManager.Current.CheckLoggedIn(null, false);
			XmlDeclaration dec = this.XmlResult.Value.CreateXmlDeclaration("1.0", "GB2312", null);
			this.XmlResult.Value.AppendChild(dec);
			string fileName, logPath;
			Auxiliary.GetPath(3, out fileName, out logPath);
			System.Xml.Linq.XDocument doc;
			// DTD processing is ignored and no resolver is set, so the template is parsed without
			// fetching any external entity or DTD.
			using (XmlReader reader = XmlReader.Create(fileName, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
			{
				doc = XDocument.Load(reader);
			}
			// Only the first document is exported, and First() throws InvalidOperationException
			// when ZBGCs is empty.
			Document tempDocument = this.Document.ZBGCs.First();
			this.DoExport_vGCZJZC(doc, tempDocument);
			doc.Save(fileName);
		}

		private void DoExport_vGCZJZC(XDocument doc, Document tempDocument)
		{
			// doc.Element returns the root only when it is named GCZJZC; for any other root it
			// returns null, and the first AddAttribute call then throws NullReferenceException.
			XElement vGCZJZC = doc.Element("GCZJZC");
			this.AddAttribute(vGCZJZC, "BBType", this.BBType);
			// BBMinor is fixed text here, while DoExport_GCZJZC in the other part takes it from
			// the document's GuidelineVersion.
			this.AddAttribute(vGCZJZC, "BBMinor", "3.6.0");
			// ZYXM is added before GCXX, so in the saved file it comes first among the root's new
			// children.
			if (tempDocument.ZYGCs.Count > 0)
				this.DoExport_ZYXM(vGCZJZC, tempDocument);
			XElement vGCXX = this.AddChildElement(vGCZJZC, "GCXX");
			this.DoExport_GCXX(tempDocument, vGCXX);        //工程信息
			// The tree below always uses the first ZYGC and the first catalog of that ZYGC; an
			// empty Catalogs list makes First() throw.
			if (tempDocument.ZYGCs.Count > 0)
			{
				XElement vDxgc = this.AddChildElement(vGCXX, "DXGC");
				this.DoExport_vDXGC(tempDocument.ZYGCs.First(), vDxgc);  //单项工程
				XElement vDwgc = this.AddChildElement(vDxgc, "DWGC");
				this.DoExport_vDWGC(tempDocument.ZYGCs.First().Catalogs.First(), vDwgc);  //单位工程

				XElement ZYFBFXQD = this.AddChildElement(vDwgc, "ZYFBFXQD");               //工料分析
				// Only the exact string "内蒙标准" chooses the NZB row builder; any other value, null
				// included, goes to the DJB builder.
				if (this.BBType == "内蒙标准")
				{
					DoExport_NZB_FBFX(tempDocument.ZYGCs.First().Catalogs.First(), ZYFBFXQD);
				}
				else
				{
					DoExport_DJB_FBFX(tempDocument.ZYGCs.First().Catalogs.First(), ZYFBFXQD);
				}
			}
		}

		/// <summary>
		/// Three empty containers are created first, and then each direct child catalog of the
		/// first unit catalog is sorted by Kind. CSXM items go into XM, while both QDXM and BFFX
		/// items go into CDXM. Catalogs of any other kind are skipped, and this method puts nothing
		/// into BDXM.
		/// </summary>
		private void DoExport_ZYXM(XElement vGCZJZC, Document tempDocument)
		{
			XElement zyxm = this.AddChildElement(vGCZJZC, "ZYXM");
			XElement cdxm = this.AddChildElement(zyxm, "CDXM");
			XElement bdxm = this.AddChildElement(zyxm, "BDXM");
			XElement xm = this.AddChildElement(zyxm, "XM");
			foreach (Catalog item in tempDocument.ZYGCs.First().Catalogs.First().Catalogs)
			{
				if (item.Kind == CatalogType.CSXM)
				{
					foreach (XmItem cl in item.XmItems)
					{
						this.DoExport_QDXM(cl, xm);
					}
				}
				else if (item.Kind == CatalogType.QDXM)
				{
					foreach (XmItem cl in item.XmItems)
					{
						this.DoExport_QDXM(cl, cdxm);
					}
				}
				else if (item.Kind == CatalogType.BFFX)
				{
					foreach (XmItem cl in item.XmItems)
					{
						this.DoExport_QDXM(cl, cdxm);
					}
				}
			}
		}

		/// <summary>
		/// GCMC falls back to "" because XAttribute rejects a null value. Every attribute after ZJ
		/// is constant text.
		/// </summary>
		private void DoExport_GCXX(Document tempDocument, XElement vGCXX)
		{
			this.AddAttribute(vGCXX, "GCMC", tempDocument.GCMC ?? "");
			// ZJ adds ZYGCJE over the rows of the four listed ClTypes in every catalog of every
			// ZYGC, after NotIgnored() has filtered them. An empty document sums to 0 and is
			// written as "0".
			this.AddAttributeDec(vGCXX, "ZJ", tempDocument.ZYGCs.Sum(y => y.Catalogs.Sum(z => z.ClItems
				.Where(l => l.ClType == ClType.HZDY || l.ClType == ClType.FBFX || l.ClType == ClType.CSXM || l.ClType == ClType.QDXM).NotIgnored().Sum(l => l.ZYGCJE))));
			this.AddAttribute(vGCXX, "MJ", "0.000#");
			this.AddAttribute(vGCXX, "XMGCSL", "5");
			this.AddAttribute(vGCXX, "FBGCSL", "4");
			this.AddAttribute(vGCXX, "GCTYPE", "0");
			this.AddAttribute(vGCXX, "GCMBMC", "");
		}

		//单项工程
		private void DoExport_vDXGC(Catalog dxgc, XElement vDxgc)
		{
			// DXGCAZF is the sum of the ZMZ and ZMS totals, so it always equals DXGCZCF plus
			// DXGCSBF. For example, ZMZ 100 and ZMS 20 give DXGCAZF "120", DXGCZCF "100" and
			// DXGCSBF "20". DXGCSDF and DXGCLR are always the text "0".
			this.AddAttribute(vDxgc, "DXGCMC", dxgc.Name);
			this.AddAttributeDec(vDxgc, "DXGCAZF", dxgc.CalcTotalValue(ZMType.ZMZ) + dxgc.CalcTotalValue(ZMType.ZMS));  //(b.zz + b.zs) + "&" + (zzysum + zsysum)
			this.AddAttributeDec(vDxgc, "DXGCZZ", dxgc.CalcTotalValue(ZMType.ZMR));  //b.zr
			this.AddAttributeDec(vDxgc, "DXGCJXF", dxgc.CalcTotalValue(ZMType.ZMJJ));  //b.zjj
			this.AddAttributeDec(vDxgc, "DXGCZCF", dxgc.CalcTotalValue(ZMType.ZMZ));  //b.zz
			this.AddAttributeDec(vDxgc, "DXGCQTF", dxgc.CalcTotalValue(ZMType.ZMQT));  //b.zt
			this.AddAttribute(vDxgc, "DXGCSDF", "0");  //刷单价
			this.AddAttributeDec(vDxgc, "DXGCQYF", dxgc.CalcTotalValue(ZMType.ZMQY));  //b.zQa
			this.AddAttributeDec(vDxgc, "DXGCSBF", dxgc.CalcTotalValue(ZMType.ZMS));  //b.zs
			this.AddAttribute(vDxgc, "DXGCLR", "0");
			this.AddAttributeDec(vDxgc, "DXGCFLF", dxgc.CalcTotalValue(ZMType.ZMZY));  //b.zFlf
			this.AddAttributeDec(vDxgc, "DXGCQZF", dxgc.CalcTotalValue(ZMType.ZMZZJ));  //b.KQZF
		}

		//单位工程
		private void DoExport_vDWGC(Catalog dwgc, XElement vDwgc)
		{
			// Writes the same set of attributes as the DXGC method, with DWGC names, taken from
			// the unit catalog passed in.
			this.AddAttribute(vDwgc, "DWGCMC", dwgc.Name);
			this.AddAttributeDec(vDwgc, "DWGCAZF", dwgc.CalcTotalValue(ZMType.ZMZ) + dwgc.CalcTotalValue(ZMType.ZMS));  //(b.zz + b.zs) + "&" + (zzysum + zsysum)
			this.AddAttributeDec(vDwgc, "DWGCZZ", dwgc.CalcTotalValue(ZMType.ZMR));  //b.zr
			this.AddAttributeDec(vDwgc, "DWGCJXF", dwgc.CalcTotalValue(ZMType.ZMJJ));  //b.zjj
			this.AddAttributeDec(vDwgc, "DWGCZCF", dwgc.CalcTotalValue(ZMType.ZMZ));  //b.zz
			this.AddAttributeDec(vDwgc, "DWGCQTF", dwgc.CalcTotalValue(ZMType.ZMQT));  //b.zt
			this.AddAttribute(vDwgc, "DWGCSDF", "0");  //刷单价
			this.AddAttributeDec(vDwgc, "DWGCQYF", dwgc.CalcTotalValue(ZMType.ZMQY));  //b.zQa
			this.AddAttributeDec(vDwgc, "DWGCSBF", dwgc.CalcTotalValue(ZMType.ZMS));  //b.zs
			this.AddAttribute(vDwgc, "DWGCLR", "0");
			this.AddAttributeDec(vDwgc, "DWGCFLF", dwgc.CalcTotalValue(ZMType.ZMZY));  //b.zFlf
			this.AddAttributeDec(vDwgc, "DWGCQZF", dwgc.CalcTotalValue(ZMType.ZMZZJ));  //b.KQZF
		}

		//费用汇总
		private void DoExport_DJB_FBFX(Catalog dwgc, XElement vZyclsb)
		{
			// FBFX rows are sorted by ZYBH. Each row is written and then immediately followed by
			// its own Items, so children stay next to their parent. All of these go through the
			// NZB row writer; only the ZYCL rows further down use the DJB writer.
			List<IClItem> SFBFXList = dwgc.ClItems.OfType<IClItem>()
							.Where(l => l.CatalogType == CatalogType.FBFX)
							.OfType<IClItem>().OrderBy(l => l.ZYBH).ToList();

			foreach (var cl in SFBFXList)
			{
				this.DoExport_NZB_vZY(cl, vZyclsb);
				// Wrapping cl in a one-element array lets the Where skip a null Items list instead
				// of passing null to SelectMany, which would throw.
				var l = new[] { cl }.Where(y => y.Items != null).SelectMany(x => x.Items);

				foreach (IClItem sl in l)
				{
					this.DoExport_NZB_vZY(sl.As<ClItem>(), vZyclsb);
				}
			}

			// OfType<ClItem> drops any IClItem that is not a ClItem. The ZYCL section keeps only
			// non-private rows and sorts them by ZYBH.
			List<IClItem> SzyclList = dwgc.ClItems.OfType<ClItem>()
				.Where(l => l.CatalogType == CatalogType.ZYCL && l.IsPrivate == false)
				.OfType<IClItem>().OrderBy(l => l.ZYBH).ToList();

			foreach (var z in SzyclList)  //定额表遍历
			{
				this.DoExport_DJB_vZY(z as ClItem, vZyclsb);
			}
		}

		/// <summary>
		/// Writes the same FBFX section as the DJB variant. The ZYCL section differs: Z794 rows are
		/// left out and the rest are reordered before writing.
		/// </summary>
		private void DoExport_NZB_FBFX(Catalog dwgc, XElement vZyclsb)
		{
			List<IClItem> SFBFXList = dwgc.ClItems.OfType<IClItem>()
							.Where(l => l.CatalogType == CatalogType.FBFX)
							.OfType<IClItem>().OrderBy(l => l.ZYBH).ToList();

			foreach (var cl in SFBFXList)
			{
				this.DoExport_NZB_vZY(cl, vZyclsb);
				var l = new[] { cl }.Where(y => y.Items != null).SelectMany(x => x.Items);
				foreach (IClItem sl in l)
				{
					this.DoExport_NZB_vZY(sl.As<ClItem>(), vZyclsb);
				}
			}

			List<IClItem> SzyclList = dwgc.ClItems.OfType<ClItem>()
				.Where(l => l.CatalogType == CatalogType.ZYCL && l.IsPrivate == false && l.ClType != ClType.Z794)
				.OfType<IClItem>().OrderBy(l => l.ZYBH).ToList();

			// l0 takes the rows whose ClType is in the listed set; those rows are appended after
			// the others. For example, ZYCL rows A (ZYBH "1", type Z5) and B (ZYBH "2", another
			// type) come out as B then A.
			var l0 = SzyclList.Where(l => l.ClType == ClType.Z459 || l.ClType == ClType.Z5 || l.ClType == ClType.Z208 || l.ClType == ClType.Z521
				 || l.ClType == ClType.Z528 || l.ClType == ClType.Z530 || l.ClType == ClType.Z602 || l.ClType == ClType.Z30 || l.ClType == ClType.Z119
				 || l.ClType == ClType.Z264 || l.ClType == ClType.Z526 || l.ClType == ClType.Z528 || l.ClType == ClType.Z74 || l.ClType == ClType.Z76
				 || l.ClType == ClType.Z518 || l.ClType == ClType.Z119 || l.ClType == ClType.Z119 || l.ClType == ClType.RXF4 || l.ClType == ClType.Z155
				 || l.ClType == ClType.Z122).ToList<IClItem>();
			var l1 = SzyclList.Where(l => !l0.Contains(l)).OfType<ClItem>().ToList();
			var l3 = l1.Where(c => c.CatalogType == CatalogType.JGCL).Select(c => c.ZYBH).Distinct();
			// l3 is a deferred Distinct query, so it is evaluated again on each Contains call. l2
			// keeps the rows of l1 whose ZYBH is not among the JGCL codes in l3.
			var l2 = l1.Where(c => !l3.Contains(c.ZYBH)).OfType<ClItem>().ToList();
			var tempList = l2.OfType<IClItem>().ToList();
			tempList.AddRange(l0);
			// For each ZYBH in l3, only the first private row of l1 is appended, after the l0
			// rows, so each such code appears once.
			var l4 = l1.Where(c => l3.Contains(c.ZYBH) && c.IsPrivate == true).OfType<IClItem>().GroupBy(y => y.ZYBH).Select(x => x.First()).ToList();
			tempList.AddRange(l4);
			foreach (var cl in tempList)  //定额表遍历
			{
				this.DoExport_NZB_vZY(cl as ClItem, vZyclsb);
			}
		}

		#region 清单项目细化相关属性
		/// <summary>
		/// Collects items two catalog levels below dwgc that are flagged IsEquipmentCost and are
		/// not private, and writes each as a ZYITEM.
		/// </summary>
		private void DoExport_DJB_CSXM(Catalog dwgc, XElement vZYDJCSXM)
		{
			var l = dwgc.Catalogs.SelectMany(y => y.Catalogs.SelectMany(z => z.XmItems)).Where(x => x.IsEquipmentCost == true && x.IsPrivate == false);

			foreach (XmItem cl in l)
			{
				this.DoExport_QDXM(cl, vZYDJCSXM);
			}
		}

		/// <summary>
		/// Selects the same items as the DJB variant but passes them as IXmItem to the
		/// interface-based writer.
		/// </summary>
		private void DoExport_NZB_CSXM(Catalog dwgc, XElement vZYDJCSXM)
		{
			var l = dwgc.Catalogs.SelectMany(y => y.Catalogs.SelectMany(z => z.XmItems)).Where(x => x.IsEquipmentCost == true && x.IsPrivate == false);

			foreach (IXmItem cl in l)
			{
				this.DoExport_NZB_QDXM(cl, vZYDJCSXM);
			}
		}
		//清单项目
		private void DoExport_QDXM(XmItem cl, XElement vXX)
		{
			// ZYYSDJ always takes ZYDJ. ZYDJ takes ZYBFHJ instead for the four listed QD types;
			// for example, a QDAZXM item with ZYDJ 10 and ZYBFHJ 12 is written with ZYYSDJ "10"
			// and ZYDJ "12".
			XElement X1 = AddChildElement(vXX, "ZYITEM");

			this.AddAttribute(X1, "ZYBH", cl.ZYBH);
			this.AddAttribute(X1, "ZYDW", cl.ZYDW);
			this.AddAttributeDec(X1, "ZYSL", cl.ZYSL);
			this.AddAttributeDec(X1, "ZYYSDJ", cl.ZYDJ);
			if (cl.ClType == ClType.QDSDXM || cl.ClType == ClType.QDAZXM || cl.ClType == ClType.QDXXFXM || cl.ClType == ClType.QDBQCHARGEXM)
			{
				this.AddAttributeDec(X1, "ZYDJ", cl.ZYBFHJ);
			}
			else
				this.AddAttributeDec(X1, "ZYDJ", cl.ZYDJ);
		}

		//单位估价表
		private void DoExport_NZB_QDXM(IXmItem cl, XElement vXX)
		{
			// Writes the same attributes with the same QD-type choice of ZYDJ as DoExport_QDXM,
			// but reads them through the IXmItem interface.
			XElement X1 = AddChildElement(vXX, "ZYITEM");

			this.AddAttribute(X1, "ZYBH", cl.ZYBH);
			this.AddAttribute(X1, "ZYDW", cl.ZYDW);
			this.AddAttributeDec(X1, "ZYSL", cl.ZYSL);
			this.AddAttributeDec(X1, "ZYYSDJ", cl.ZYDJ);
			if (cl.ClType == ClType.QDSDXM || cl.ClType == ClType.QDAZXM || cl.ClType == ClType.QDXXFXM || cl.ClType == ClType.QDBQCHARGEXM)
			{
				this.AddAttributeDec(X1, "ZYDJ", cl.ZYBFHJ);
			}
			else
				this.AddAttributeDec(X1, "ZYDJ", cl.ZYDJ);
		}
		#endregion
	}
}
