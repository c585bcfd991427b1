/*
 * A plain data holder for one material class: name, code, its own ID and a ParentID that points to
 * another class's ID by value only. Nothing here checks that link or keeps the values in range.
 */
using System.Data.Common;

namespace RaldaZa.QD2013.Consumption.Forms
{
	public class MaterialClass
	{
		private string name;

		private string code;

		private int parentId;

		private int id;

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{
				this.code = value;
			}
		}

		public int ParentID
		{
			get
			{
				return this.parentId;
			}
			set
			{
				this.parentId = value;
			}
		}

		public int ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public MaterialClass()
		{
		}

		/// <summary>
		/// The class's position among the classes read (the search form's order).
		/// </summary>
		public int _recordID { get; set; }
	}
}
