using RaldaZa.QD2013.QDCommon;
using RaldaZa.UIControl;
using System.Collections.Generic;

namespace RaldaZa.QD2013.BaseNavigation
{
    /// <summary>
    /// How a material picked in a navigation view is handed on: LianJie as a sub-material linked to
    /// the item it was picked with.
    /// </summary>
    public enum MaterialGetOrPutKind
    {
        LianJie,
    }

    /// <summary>
    /// Collects the materials a navigation view picks and hands them on together, as one
    /// InvokeDataObj through the view's InvokeDataHandler, in the view's data action mode.
    /// </summary>
    public class InvokeDataActionKindEntity
    {
        private readonly BaseNavigationViewFrom _view;
        private readonly List<object> _materials = new List<object>();

        public InvokeDataActionKindEntity(BaseNavigationViewFrom view)
        {
            this._view = view;
        }

        /// <summary>
        /// The mode the materials are handed on in.
        /// </summary>
        public InvokeDataActionKind Kind { get; set; }

        /// <summary>
        /// Keeps one picked material for the next hand-on and gives it back.
        /// </summary>
        public object SetMaterialValueForGet(object material, int index, int parentIndex, MaterialGetOrPutKind kind)
        {
            this._materials.Add(material);
            return material;
        }

        /// <summary>
        /// Hands on every material kept since the last call, as one list, and gives that list back.
        /// Nothing is raised when none was kept.
        /// </summary>
        public List<object> SetMaterialValueForGet(int index, int parentIndex)
        {
            List<object> data = new List<object>(this._materials);
            this._materials.Clear();
            if (data.Count > 0)
            {
                this._view.InvokeDataHandler(this._view, new RaldaZa.Framework.Core.EventArgs<InvokeDataObj>(new InvokeDataObj(data, this.Kind)));
            }
            return data;
        }

        /// <summary>
        /// Gives a list cell the value of its column's field on the row's material.
        /// </summary>
        public void SetMaterialValueForGet(GetNodeValueEventArgs e)
        {
            if (e.Node == null || e.Column == null)
            {
                return;
            }
            object record = e.Node.TreeList.GetDataRecordByNode(e.Node);
            System.Reflection.PropertyInfo property = record == null ? null : record.GetType().GetProperty(e.Column.FieldName);
            if (property != null)
            {
                e.Value = property.GetValue(record, null);
            }
        }
    }
}
