/*
 * Binds a catalog's fee details to the form's tree. BandFymx sets the element list as data source
 * and binds the 工程名称 column to the catalog's LmShow and LmValue. It then attaches to each root
 * node the child elements, of its child nodes, whose Code equals LmValue. Finally it records the
 * catalog and focused node for the Catalog and Focusenode getters.
 */
using RaldaZa.UIControl;
using RaldaZa.QD2013;
using RaldaZa.QD2013.Model;
using 费用编辑.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

namespace 费用编辑.Actions
{
    public class FymxBandHelper : ElementListBandHelper<BaseFeeFormExpansion>
    {
        private GcCatalog _catalog;
        private cxTreeListNode _focusenode;

        public GcCatalog Catalog
        {
            get { return _catalog; }
        }

        public override cxTreeList OperatingTreeList
        {
            get { return _UiFace.DxTree; }
        }
        public cxTreeListNode Focusenode
        {
            get { return _focusenode; }
        }

        protected void DoGetNodeValue1(object sender, GetNodeValueEventArgs e)
        {
            Element element = (Element)e.Node;
            string fieldname = e.Column.FieldName;
            object val =  GetNodeValueBase(element, fieldname);           
            e.Val = val;
        }
        public void BandFymx(cxTreeList treeList, GcCatalog catalog, IList elementList,cxTreeListNode focusenode, Func<Element, bool> filterFunc = null)
        {
            // A null catalog leaves the tree, _catalog and _focusenode untouched.
            if (catalog == null) return;
            _catalog = catalog;
            treeList.DataSource = elementList;
            treeList.BandDxT1l("工程名称", catalog.LmShow, 1);
            treeList.BandDxT1l("工程名称", catalog.LmValue, 2);
            foreach (cxTreeListNode node in treeList.Nodes)
            {
                foreach (var list in GetFocusedNodeValue(node.Nodes, catalog.LmValue) as IList)
                {
                    //标注到树节点中
                    node.Addd(list);
                }
            }

            _focusenode = focusenode;
        }
      
        public override void SetEditState(bool readOnly)
        {
            _UiFace.DxTree.OptionsBehavior.Editable = !readOnly;
        }
        /// <summary>
        /// Collects, from each element in list, every child element whose Code property, as a
        /// string, equals blmc. An empty list gives an empty ArrayList.
        /// </summary>
        private object GetFocusedNodeValue(IList list, string blmc)
        {
            IList falist = new ArrayList();
            foreach (Element element in list)
            {     
                foreach (Element element2 in element.Elements)
                {              
                    if (element2.GetPropertyValue("Code").ToString() == blmc)
                    {                      
                        falist.Add(element2);
                    }
                }             
            }
            return falist;
        }       
    }
}
