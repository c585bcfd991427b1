using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using QB.Core.EnumType;
using QB.Core.ViewModels;
using QB.Model;

namespace QB.Core.Controllers
{
	/// <summary>
	/// The settings file (.QBZY) a settings manager keeps: its name, the main items, measure items and
	/// main materials it lists (under one root catalog), where it is saved and when.
	/// </summary>
	partial class ZYSettingsController
	{
		/// <summary>The settings without a message service of their own (a settings manager).</summary>
		protected ZYSettingsController()
			: this(new QB.Fx.Presentation.Services.MessageService(), new ZYSettingsViewModel(), new CatalogTreeViewModel(), new ZYXMItemListViewModel(),
				new Lazy<ZYCLItemListViewModel>(() => new ZYCLItemListViewModel()), new Lazy<ZYXMItemListViewModel>(() => new ZYXMItemListViewModel()))
		{
		}

		/// <summary>The settings window's view model (the layout).</summary>
		public ZYSettingsViewModel ZYSettingsViewModel
		{
			get { return LayoutViewModel; }
		}

		/// <summary>The settings layout (its tree lists).</summary>
		public ZYSettingsLayoutViewModel ZYSettingsLayoutViewModel { get; } = new ZYSettingsLayoutViewModel();

		/// <summary>Shows the settings window titled title (when it has a view), owned by OwnerWindow.</summary>
		public void Show(string title)
		{
			LayoutViewModel.WindowName = title;
			if (LayoutViewModel.View != null)
				LayoutViewModel.Show(OwnerWindow ?? LayoutViewModel.Owner);
		}

		protected DateTime _LastSaveTime;

		/// <summary>When the settings were last loaded or saved.</summary>
		public DateTime LastSaveTime
		{
			get { return _LastSaveTime; }
			set { _LastSaveTime = value; }
		}

		/// <summary>The settings' name (the ZYSettings root's Name).</summary>
		public string ZYSettingsName { get; set; }

		/// <summary>The settings file; the 国标计价依据 settings under the settings folder unless set.</summary>
		public string Path { get; set; } = System.IO.Path.Combine(ZYConfigService.CenturyHomePath, "ZYSettings_国标计价依据.QBZY");

		protected readonly Catalog _RootCatalog = new Catalog { Catalogs = new List<Catalog>(), XmItems = new List<XmItem>(), CsItems = new List<XmItem>(), ClItems = new List<ClItem>() };

		/// <summary>The items the settings list.</summary>
		public Catalog RootCatalog
		{
			get { return _RootCatalog; }
		}

		/// <summary>Reads the settings again from Path (what was listed is dropped).</summary>
		protected void Reset()
		{
			_RootCatalog.XmItems.Clear();
			_RootCatalog.CsItems.Clear();
			_RootCatalog.ClItems.Clear();
			if (System.IO.File.Exists(Path))
			{
				XDocument doc = XDocument.Load(Path);
				_LastSaveTime = DateTime.Now;
				ZYSettingsName = (string)doc.Root.Attribute("Name");
				XElement catalog = doc.Root.Element("Catalog");
				if (catalog == null)
					return;
				foreach (var child in catalog.Elements("XmItems"))
					_RootCatalog.XmItems.Add(ParseXmItem(child));
				foreach (var child in catalog.Elements("CsItems"))
					_RootCatalog.CsItems.Add(ParseCsItem(child));
				foreach (var child in catalog.Elements("ClItems"))
					_RootCatalog.ClItems.Add(ParseClItem(child));
			}
		}

		/// <summary>A main item: its code, name, unit, quantity, price and whether it is a main item.</summary>
		protected XmItem ParseXmItem(XElement element)
		{
			XmItem item = new XmItem
			{
				BH = (string)element.Attribute("BH"),
				MC = (string)element.Attribute("MC"),
				DW = (string)element.Attribute("DW"),
				SL = ReadDecimal(element, "SL"),
				DJ = ReadDecimal(element, "DJ"),
			};
			item.SetZY((bool?)element.Attribute("IsZY") ?? false);
			return item;
		}

		/// <summary>A measure item, written like a main item.</summary>
		protected XmItem ParseCsItem(XElement element)
		{
			XmItem item = ParseXmItem(element);
			item.CatalogType = CatalogType.CSXM;
			return item;
		}

		/// <summary>A main material: its code, name, specification, unit, quantity and price.</summary>
		protected ClItem ParseClItem(XElement element)
		{
			return new ClItem
			{
				BH = (string)element.Attribute("BH"),
				MC = (string)element.Attribute("MC"),
				GG = (string)element.Attribute("GG"),
				DW = (string)element.Attribute("DW"),
				SL = ReadDecimal(element, "SL"),
				DJ = ReadDecimal(element, "DJ"),
				CatalogType = CatalogType.ZYCL,
			};
		}

		private static decimal ReadDecimal(XElement element, string name)
		{
			decimal value;
			return decimal.TryParse((string)element.Attribute(name), NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0m;
		}

		/// <summary>
		/// Writes the settings as Init reads them: ZYSettings (Name, Header) over one Catalog holding
		/// the XmItems, CsItems and ClItems elements.
		/// </summary>
		protected void WriteConfigString(XmlWriter writer, string header)
		{
			writer.WriteStartElement("ZYSettings");
			writer.WriteAttributeString("Name", ZYSettingsName ?? "");
			writer.WriteAttributeString("Header", header);
			writer.WriteStartElement("Catalog");
			foreach (XmItem item in _RootCatalog.XmItems)
				WriteXmItem(writer, "XmItems", item);
			foreach (XmItem item in _RootCatalog.CsItems)
				WriteXmItem(writer, "CsItems", item);
			foreach (ClItem item in _RootCatalog.ClItems)
			{
				writer.WriteStartElement("ClItems");
				writer.WriteAttributeString("BH", item.BH ?? "");
				writer.WriteAttributeString("MC", item.MC ?? "");
				writer.WriteAttributeString("GG", item.GG ?? "");
				writer.WriteAttributeString("DW", item.DW ?? "");
				writer.WriteAttributeString("SL", item.SL.ToString(CultureInfo.InvariantCulture));
				writer.WriteAttributeString("DJ", item.DJ.ToString(CultureInfo.InvariantCulture));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		private static void WriteXmItem(XmlWriter writer, string name, XmItem item)
		{
			writer.WriteStartElement(name);
			writer.WriteAttributeString("BH", item.BH ?? "");
			writer.WriteAttributeString("MC", item.MC ?? "");
			writer.WriteAttributeString("DW", item.DW ?? "");
			writer.WriteAttributeString("SL", item.SL.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString("DJ", item.DJ.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString("IsZY", item.IsZY ? "true" : "false");
			writer.WriteEndElement();
		}

		/// <summary>The ini file beside the settings (Path.ini): their name, file and save time.</summary>
		protected void CreateConfigInit()
		{
			System.IO.File.WriteAllLines(Path + ".ini", new[]
			{
				"[ZYSettings]",
				"Name=" + ZYSettingsName,
				"Path=" + Path,
				"LastSaveTime=" + LastSaveTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
			});
		}

		/// <summary>A copy of the saved settings beside them (Path.bak).</summary>
		protected void CreateBackupConfig()
		{
			System.IO.File.Copy(Path, Path + ".bak", true);
		}

		/// <summary>A document's header as the settings file writes it (GCMC, GuidelineVersion, FileName).</summary>
		protected Document ParseDocumentCommon(XElement element)
		{
			return new Document
			{
				GCMC = (string)element.Attribute("GCMC"),
				GuidelineVersion = (string)element.Attribute("GuidelineVersion"),
				FileName = (string)element.Attribute("FileName"),
			};
		}
	}

	/// <summary>Where the settings files are kept.</summary>
	public static class ZYConfigService
	{
		/// <summary>The Config folder under the program's folder.</summary>
		public static string CenturyHomePath
		{
			get { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config"); }
		}
	}

	/// <summary>The program's name and version as the settings files record them.</summary>
	public static class SoftContext
	{
		public static string SOFT_PRODUCT_NAME
		{
			get { return System.Windows.Forms.Application.ProductName; }
		}

		public static string SOFT_VERSION
		{
			get { return System.Windows.Forms.Application.ProductVersion; }
		}
	}

	/// <summary>The running program's core, which workbooks are opened under (set by the program).</summary>
	public static class AppCore
	{
		public static object CurrentApplicationCore { get; set; }
	}
}
