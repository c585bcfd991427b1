using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Core;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.装材汇总;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// What a BaseDataNavigation shows: a data set of the 装材汇总 page read for a workspace, put into the grid by Fill.
    /// </summary>
    public class BaseDataContent : IDataInvoke2
    {
        private readonly List<string> _noExecMethods = new List<string>();

        public BaseDataContent(UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView grid)
        {
            this.Grid = grid;
            this.ListGrid = new List<UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView> { grid };
        }

        public event EventHandler<EventArgs<InvokeDataObj>> OnInvokeData;

        public UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView Grid { get; private set; }

        /// <summary>
        /// The grids the content fills (one).
        /// </summary>
        public List<UI.QD2013.JA自主平台0925.异步操作.StaticCustomGridView> ListGrid { get; private set; }

        public 装材汇总数据集 Data { get; private set; }

        public IDocumentWorkspace Workspace { get; private set; }

        /// <summary>
        /// The row shown first (null: the first row).
        /// </summary>
        public object Current { get; set; }

        /// <summary>
        /// Names of the view models whose methods the page does not run for this content.
        /// </summary>
        public void AddNoExecMethodList(string name)
        {
            this._noExecMethods.Add(name);
        }

        public IList<string> NoExecMethodList
        {
            get { return this._noExecMethods; }
        }

        /// <summary>
        /// Reads the data set for the workspace and shows it.
        /// </summary>
        public void Init(装材汇总数据集 data, IDocumentWorkspace workspace)
        {
            this.Data = data;
            this.Workspace = workspace;
            this.Fill(2);
        }

        /// <summary>
        /// Reads the data set again and puts its rows into the grid, the current row first; level is the depth the
        /// page opens (kept on the grid).
        /// </summary>
        public void Fill(int level)
        {
            if (this.Data == null)
                return;
            this.Data.Load(this.Workspace);
            List<装材汇总行> rows = this.Data.Values.ToList();
            var current = this.Current as 装材汇总行;
            if (current != null && rows.Remove(current))
                rows.Insert(0, current);
            this.Grid.Level = level;
            this.Grid.Rows = rows;
        }

        /// <summary>
        /// Hands a row's data to the handlers of OnInvokeData.
        /// </summary>
        public void RaiseInvokeData(InvokeDataObj data)
        {
            var handler = this.OnInvokeData;
            if (handler != null)
                handler(this, new EventArgs<InvokeDataObj>(data));
        }
    }
}
