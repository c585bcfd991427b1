using QB.Core.Helpers;
using QB.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using QB.Core.Common;
using QB.Core.Services;
using QB.Core.Views;
using QB.Fx.Applications.Services;

namespace QB.Core.Base
{
    /// <summary>
    /// Handed out by IZYCLItemListView and IZYXMItemListView and disposable; dispose of it once
    /// finished.
    /// </summary>
    public interface IZYSettingExcelHelper : IDisposable
    {
		#region Properities

		/// <summary>
		/// OutDocument is typed object, so cast it to the concrete type before use.
		/// </summary>
		object OutDocument { get; set; }


        string Zyxmcs { get; set; }

       

        /// <summary>
        /// AllowDispose: 1:允许自动释放;0:不允许自动释放
        /// </summary>
        int AllowDispose { get; set; }

 
        /// <summary>
        /// 显示 专业工程措施费maintenancecost Excel 设置
        /// </summary>
        bool ShowExcelForm(out bool AdditionalUpdate, out List<ZyItem> listZyItems);

        /// <summary>
        /// The helper is a form, hosted in the list's view (not top-level, without border, filling
        /// its host) and shown there; its DialogResult tells whether the import was confirmed.
        /// </summary>
        bool TopLevel { get; set; }

        System.Windows.Forms.FormBorderStyle FormBorderStyle { get; set; }

        System.Windows.Forms.DockStyle Dock { get; set; }

        System.Windows.Forms.DialogResult DialogResult { get; set; }

        void Show();

		#endregion 
      
	}
}
