/*
 * Wraps a parsed GCZJWJ exchange file. Load reads the file at a path, keeps its root and path, and
 * builds the catalog tree once. Save writes the root back to the same path.
 */
using QB.Core.Dto;
using QB.Model.FJ;
using System;
using System.Collections.Generic;
using System.Xml.Schema;

namespace QB.App.Lite
{
	public partial class QbDocument
	{
		private GCZJWJ root;

		private string filePath;

		private IEnumerable<QbCatalog> catalogs;

		public QbDocument()
		{
		}

		public string FilePath
		{
			get
			{
				return this.filePath;
			}
		}

		public IEnumerable<QbCatalog> Catalogs
		{
			get
			{
				return this.catalogs;
			}
		}

		public static QbDocument Load(string filePath, string xsd = null)
		{
			// Errors from ReadFromDocument reach the caller unchanged, and catalogs are built
			// here, so Catalogs shows the file as it was at load.
			GCZJWJ gczjwj = ParseService.ReadFromDocument<GCZJWJ>(filePath);
			return new QbDocument
			{
				filePath = filePath,
				root = gczjwj,
				catalogs = QbDocument.LoadCatalogs(gczjwj)
			};
		}

		public void Save()
		{
			ParseService.WriteToDocument(this.root, this.filePath);
		}

		/// <summary>
		/// The file's unit projects (DWGC), each with its sections (FBGC) as children.
		/// </summary>
		private static IEnumerable<QbCatalog> LoadCatalogs(GCZJWJ root)
		{
			List<QbCatalog> list = new List<QbCatalog>();
			// A missing DWGC or FBGC array counts as empty, so a file without unit projects gives
			// an empty list.
			foreach (DWGC dwgc in root.DWGC ?? new DWGC[0])
			{
				QbCatalog catalog = new QbCatalog { Code = dwgc.BH, Name = dwgc.DWGCMC };
				foreach (FBGC fbgc in dwgc.FBGC ?? new FBGC[0])
				{
					catalog.Children.Add(new QbCatalog { Name = fbgc.FBGCMC });
				}
				list.Add(catalog);
			}
			return list;
		}

		private static void ValidationCallBack(object sender, ValidationEventArgs e)
		{
			throw new Exception("Validation error in line: " + e.Exception.LineNumber.ToString() + ". Message: " + e.Message + ".\nFile is invalid!");
		}
	}
}
