using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model.项目管理;
using RaldaZa.UIControl;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// The project's property settings shown by the project-properties window (工程属性窗体): the
    /// unified fee rows and the unit rows, with the default rows each restores to. The workspace
    /// holds it in its Tag.
    /// </summary>
    public class PropertySettingsModel
    {
        /// <summary>
        /// 统一设置 rows.
        /// </summary>
        public List<UnifiedFeeType> UnifiedSetting { get; set; } = new List<UnifiedFeeType>();

        /// <summary>
        /// 单位设置 rows.
        /// </summary>
        public List<UnifiedFeeType> UnitSetting { get; set; } = new List<UnifiedFeeType>();

        /// <summary>
        /// The rows the unified setting restores to (those of ProjectJm).
        /// </summary>
        public List<UnifiedFeeType> UnifiedFeeToTyITemList { get; set; } = new List<UnifiedFeeType>();

        /// <summary>
        /// The rows the unit setting restores to (those of ProjectJm).
        /// </summary>
        public List<UnifiedFeeType> UnifiedFeeToUnitList { get; set; } = new List<UnifiedFeeType>();

        /// <summary>
        /// The unified total-price configuration is chosen (its row is then kind 11).
        /// </summary>
        public bool Rbtnzjconfig { get; set; }

        /// <summary>
        /// The project the rows were made from.
        /// </summary>
        public Document Document { get; private set; }

        /// <summary>
        /// The settings of the project's catalogs: the unified row is the project itself, the unit
        /// rows are its unit works (单位工程); the default rows are copies of them (ProjectJm).
        /// </summary>
        public static PropertySettingsModel FromDocument(Document document)
        {
            var model = new PropertySettingsModel { Document = document };
            model.UnifiedSetting.Add(new UnifiedFeeType(CxEnumType.CostItemManageType.TyZjconfig) { Catalog = document });
            document.ForEachDescendants(c =>
            {
                if (c is Dwgc)
                    model.UnitSetting.Add(new UnifiedFeeType(CxEnumType.CostItemManageType.DwFtsyconfig) { Catalog = c });
            });
            model.UnifiedFeeToTyITemList.AddRange(model.UnifiedSetting.Select(x => (UnifiedFeeType)x.Clone()));
            model.UnifiedFeeToUnitList.AddRange(model.UnitSetting.Select(x => (UnifiedFeeType)x.Clone()));
            return model;
        }

        /// <summary>
        /// One row of a setting tree.
        /// </summary>
        public class UnifiedFeeType : ICloneable, IMemento
        {
            public UnifiedFeeType()
            {
            }

            public UnifiedFeeType(CxEnumType.CostItemManageType costItemManageType)
            {
                CostItemManageType = costItemManageType;
                CostItemType = (int)costItemManageType;
            }

            public CxEnumType.CostItemManageType CostItemManageType { get; set; }

            public int CostItemType { get; set; }

            public ProjectTemplateType ProjectTemplate { get; set; }

            private string _name;

            /// <summary>
            /// The catalog whose settings the row shows; an edit of the row is written into it.
            /// </summary>
            public GcCatalog Catalog { get; set; }

            /// <summary>
            /// The catalog's name for a catalog's row.
            /// </summary>
            public string Name
            {
                get { return Catalog != null ? Catalog.Name : _name; }
                set { if (Catalog != null) Catalog.Name = value; else _name = value; }
            }

            public object Clone()
            {
                return MemberwiseClone();
            }

            public override string ToString()
            {
                return CostItemType.ToString();
            }

            /// <summary>
            /// The row stands for its catalog: the window's trees read and write the row's values
            /// through it (MementoValues).
            /// </summary>
            public IElement GetElement
            {
                get { return Catalog; }
            }

            public IMemento Undo()
            {
                return this;
            }

            public void FocusToElement(Action<object> focusAction)
            {
                focusAction(Catalog);
            }

            public void UndoIt()
            {
            }

            public MementoKind GetKind()
            {
                return MementoKind.PropChange;
            }

            public void Dispose()
            {
            }
        }
    }
}
