/*
 * Event data carrying chosen materials, a flag and a form. The flag is fixed at construction,
 * while Materials and Form keep public setters, so any handler can replace them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RaldaZa.QD2013.Consumption.Forms
{
	public class SelectXXJMaterialListEventArgs : System.EventArgs
	{
		private System.Collections.Generic.IEnumerable<RaldaZa.QD2013.IMaterialData> materials;

		private readonly bool useKzj;

		private System.Windows.Forms.Form form;

		public System.Collections.Generic.IEnumerable<RaldaZa.QD2013.IMaterialData> Materials
		{
			get
			{
				return this.materials;
			}
			set
			{
				this.materials = value;
			}
		}

		public bool UseKzj
		{
			get
			{
				return this.useKzj;
			}
		}

		public System.Windows.Forms.Form Form
		{
			get
			{
				return this.form;
			}
			set
			{
				this.form = value;
			}
		}

		public SelectXXJMaterialListEventArgs(System.Collections.Generic.IEnumerable<RaldaZa.QD2013.IMaterialData> materials, bool useKzj, System.Windows.Forms.Form form)
		{
			this.Materials = materials;
			this.useKzj = useKzj;
			this.Form = form;
		}
	}
}
