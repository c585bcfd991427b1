using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.Framework.UIBase;
using RaldaZa.QD2013.Model;
using DevExpress.XtraEditors;
using RaldaZa.Framework.Extension;

namespace RaldaZa.QD2013.取费设置
{
    public partial class 应用于其他工程窗体 : Form
    {
        private IDocumentWorkspace _workspace;

        private List<IMemento> _mementos;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.CheckEdit chkSJ;
        private DevExpress.XtraEditors.CheckEdit chkGF;
        private DevExpress.XtraEditors.CheckEdit chkCSF;
        private DevExpress.XtraEditors.CheckEdit chkLR;
        private DevExpress.XtraEditors.CheckEdit chkGLF;
        private DevExpress.XtraEditors.CheckEdit chkFYTJ;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        public RaldaZa.Framework.UIBase.cxTreeView tvCatalogs;
        private DevExpress.XtraEditors.CheckEdit chkZhdj;
        public System.Windows.Forms.ImageList imgList1;

        public 应用于其他工程窗体()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前文档上下文环境
        /// </summary>
        public IDocumentWorkspace Workspace
        {
            get { return _workspace; }
            set { this._workspace = value; }
        }

        /// <summary>
        /// 对应工程备忘数据集合
        /// </summary>
        public List<IMemento> Mementos
        {
            get { return _mementos; }
            set { _mementos = value; }
        }

        /// <summary>
        /// 数据初始化或者重新加载
        /// </summary>
        public void Init()
        {
            // Only the first GcCatalog in Mementos is used; with none, the tree stays empty. Each
            // node is keyed and labeled by Name and carries its Fxgc in Tag for GetSelectFxgcs.
            var catalog = @Mementos.OfType<GcCatalog>().FirstOrDefault();
            this.tvCatalogs.Nodes.Clear();
            catalog?.Fxgcs.ForEach(p =>
            {
                var treeNode = this.tvCatalogs.Nodes.Add(p.FieldValue["Name"], p.FieldValue["Name"], 0, 0);
                treeNode.Tag = p;
            });
        }

        /// <summary>
        /// Inner nodes are matched to a Fxgc by their text and skipped when it has no DB_ID. Leaves
        /// are recalculated only for the six fee detail tables named below.
        /// </summary>
        public void ReBuildCatalog(TreeNode node, GcCatalog catalog)
        {
            if (node.Nodes.Count > 0)
            {
                node.Nodes.Cast<TreeNode>().Foreach(newNode =>
                {
                    var text = newNode.Text;
                    var fxgc = this.Workspace.MaterialCalculate.doCalcService.FindFxgcByName(text);

                    if (fxgc?.FieldValue["DB_ID"] == null) return;

                    var gcProp = RaldaZa.QD2013.编辑表格.编辑表格导航.FindGcPropForID(catalog,
                        fxgc.FieldValue["DB_ID"]);

                    fxgc.Tag = gcProp;

                    ReBuildCatalog(newNode, catalog);
                });
            }
            else
            {
                /*只针对需求中提到的费用明细做特殊处理*/
                if (node.Text != @"取费明细表" && node.Text != @"分部分项费用明细" && node.Text != @"措施项目费用明细" &&
                    node.Text != @"其他项目费用明细" && node.Text != @"甲供材料费表" && node.Text != @"乙供材料费表") return;

                if (node.Tag == null) return;

                var fxgc = (Fxgc) node.Tag;

                var gcProp = RaldaZa.QD2013.编辑表格.编辑表格导航.FindGcPropForID(catalog, fxgc.FieldValue["DB_ID"]);

                var newFlitems = new List<FlItem>();
                this.Workspace.MaterialCalculate.doCalcService.CalcProject(gcProp, out newFlitems);

                // Only recalculated rows with an HM are saved.
                newFlitems?.Where(p => p.HM != null).Foreach(flItem => { SaveManager.Instance.SaveFlItem(flItem); });

                // Existing rows are matched to recalculated ones by HM; rows with no match keep
                // their old values.
                gcProp.FlItems?.Where(p => p.HM != null).Foreach(flItem =>
                {
                    var mapFlItem = newFlitems.FirstOrDefault(p => p.HM == flItem.HM);

                    if (mapFlItem != null)
                    {
                        flItem.FieldValue = mapFlItem.FieldValue.Clone() as Dictionary<string, string>;
                        flItem.FieldTranslateValue = mapFlItem.FieldTranslateValue;
                    }
                });
            }
        }

        public void CheckAllChildNodes(TreeNode treeNode, Boolean nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                // Assigning Checked raises AfterCheck again, so the handler also runs for each
                // node changed here.
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    // If the current node has child nodes, call the CheckAllChildsNodes method recursively.
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }

        public void CheckParentNode(TreeNode treeNode)
        {
            if (treeNode.Parent == null) return;

            // The parent first takes the child's state. At the 单位工程（取费选择） level it is then cleared
            // unless every child is checked, and the walk stops there.
            treeNode.Parent.Checked = treeNode.Checked;

            if (treeNode.Parent.Text == @"单位工程（取费选择）")
            {
                foreach (TreeNode node in treeNode.Parent.Nodes)
                {
                    if (!node.Checked)
                    {
                        treeNode.Parent.Checked = false;
                        return;
                    }
                }
            }
            else
            {
                CheckParentNode(treeNode.Parent);
            }
        }

        private void tvCatalogs_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked)
            {
                // Checking propagates upward only, and not from nodes directly under 单位工程（取费选择）.
                if (e.Node.Parent != null && e.Node.Parent.Text != @"单位工程（取费选择）") this.CheckParentNode(e.Node);
            }
            else
            {
                // Unchecking clears the whole subtree before ancestors are updated.
                CheckAllChildNodes(e.Node, false);
                if (e.Node.Parent != null && e.Node.Parent.Text != @"单位工程（取费选择）") this.CheckParentNode(e.Node);
            }

            // Apply needs at least one selected sub-project, and 对比 needs at least two.
            this.button1.Enabled = this.GetSelectFxgcs().Count > 0;
            this.button2.Enabled = this.GetSelectFxgcs().Count > 1;
        }

        /// <summary>
        /// 获取当前选择的分部分项列表
        /// </summary>
        /// <returns></returns>
        private List<Fxgc> GetSelectFxgcs()
        {
            // Depth-first, descending only into checked nodes, so a checked node under an
            // unchecked parent is not returned. Checked nodes without a Tag are walked but not
            // added.
            var list = new List<Fxgc>();

            Action<TreeNodeCollection> func = null;
            func = nodes =>
            {
                if (nodes == null || nodes.Count == 0) return;

                foreach (TreeNode node in nodes)
                {
                    if (!node.Checked) continue;

                    if (node.Tag != null) list.Add((Fxgc)node.Tag);

                    func(node.Nodes);
                }
            };

            func(this.tvCatalogs.Nodes);

            return list;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            MessageBox.Show(@"别点我哦, 这个维度还没想好写啥。");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            #region 初始化相关的变量

            var props = this.Workspace.Document.PropManager.Props;

            var catalog = this.Mementos.OfType<GcCatalog>().FirstOrDefault();

            // 获取选择项
            var fxgcs = GetSelectFxgcs();

            var fxgcIds = new List<string>();

            fxgcs.ForEach(fxgc => { fxgcIds.Add(fxgc.FieldValue["DB_ID"]); });

            // 获取要更新的选项
            var keys = new List<string> { "CallbackColumn_ZYFAQT", "CallbackColumn_ZYFAZJ" };

            if (this.chkSJ.Checked) keys.Add("CallbackColumn_ZYFASJ");

            if (this.chkGF.Checked) keys.Add("CallbackColumn_ZYFAGF");

            if (this.chkCSF.Checked) keys.Add("CallbackColumn_ZYFACSF");

            if (this.chkLR.Checked) keys.Add("CallbackColumn_ZYFALRCX");

            if (this.chkGLF.Checked) keys.Add("CallbackColumn_ZYFAGLF");

            if (this.chkFYTJ.Checked) keys.Add("CallbackColumn_ZYFAFYTJ");

            if (this.chkZhdj.Checked) keys.Add("CallbackColumn_ZYFAZHDJ");

            // 找到选择的选项
            var propSetFys = new List<Tuple<string, int>>();

            // 费用代码在不同的列上
            var flPropDm = props.FirstOrDefault(p => p.PropTagName == @"定额取费分项代码");
            var jhjflxProp = props.FirstOrDefault(p => p.PropTagName == @"甲供乙供分项费用类型");

            // 存储所有的费用代码
            var availableProp = new List<Prop>();

            if (jhjflxProp != null) availableProp.Add(jhjflxProp);

            (from key in keys
             let propSet = props.FirstOrDefault(p => p.TagName == key)
             where propSet != null
             select propSet).Foreach(propSet =>
             {
                 // Each callback column stores a pair of fee column TagName and type; the type
                 // drives the 甲供/乙供 matching below.
                 var tuple = DataItemExtension.DeserializeFrom<Tuple<string, int>>(propSet.StorageValue);

                 var flProp = props.FirstOrDefault(p => p.TagName == tuple.Item1);

                 // DM的费用类型另外处理
                 if (flProp == null || flProp == jhjflxProp || flProp == flPropDm)
                     return;

                 // 等于选择对应的那个咯
                 if (!flProp.IsEquals(tuple.Item1, 1)) return;

                 propSetFys.Add(tuple);

                 // 缓存费用代码
                 availableProp.Add(flProp);
             });

            #endregion

            #region 更新属性值

            this.Workspace.ExecuteAction(() =>
            {
                // Sub-projects are matched to the selection by DB_ID across the whole catalog.
                var gcProps = catalog.GetAllGcProps().Where(gc => fxgcIds.Contains(gc.FieldValue[@"DB_ID"])).ToList();

                gcProps.Foreach(gc =>
                {
                    gc.FlItems?.Foreach(flItem =>
                    {
                        var dm = flItem.FieldValue[@"DM"];

                        // 甲供 ，乙供
                        var jhjfl = jhjflxProp.StorageValue.DeserializeFrom<Dictionary<string, string>>()[@"JHJFL"];

                        propSetFys.Foreach(key =>
                        {
                            var pro = availableProp.FirstOrDefault(p => p.TagName == key.Item1);

                            if (pro == null) return;

                            // 匹配甲乙供
                            if (key.Item2 == 9 || key.Item2 == 10)
                                if (jhjfl != (key.Item2 == 9 ? @"甲供" : @"乙供"))
                                    return;

                            var codeProp = this.Workspace.ActiveView.Document.PropManager.DoubleClickProps.FirstOrDefault(p => p.Ident == pro.MapIdentStr);

                            if (codeProp == null) return;

                            // Keep results whose Dlfl equals the column's Dm and whose flag is the
                            // unit-project flag or the equipment flag (the temporary equipment
                            // flag for type 10). Then keep only the code equal to the mapped
                            // field; only codes[0] is written.
                            var codes = ProjectCalculateDataManager.Instance.FdResult.Where(p =>
                                   (p.Dlfl == pro.Dm &&
                                    p.Flag == (key.Item2 == 10
                                        ? (int)CalcFeesFlagType.CALCULATE_EQUIPMENT_TEMP
                                        : (int)CalcFeesFlagType.CALCULATE_EQUIPMENT)
                                   ||
                                   (p.Dlfl == pro.Dm &&
                                    p.Flag == (int)CalcFeesFlagType.CALCULATE_UNIT_PROJECT)))
                                         .Select(p => new CodeItem()
                                         {
                                             CodeStr = p.Dlfl,
                                             CodeNameStr = p.Fymc,
                                             Description = AllDefine.GetCodeItemMark(codeProp.EnumDefineFile,
                                                           p.Dlfl, stdx.NetDataConvert.ToInt32(p.Flag)),
                                             CodeCategory = @"项目代码"
                                         })
                                         .Where(p => p.CodeStr == codeProp.MapFieldStr)
                                         .ToList();

                            if (codes.Count <= 0) return;

                            // 如果该项有个费用代码那么表示该列是空的，新建一行来容纳新的数据
                            if (!string.IsNullOrEmpty(gc.FieldValue[pro.TagName]) || (pro != flPropDm && flItem.FieldValue[pro.TagName] == "0" ||
                                                                                       pro == flPropDm && dm.IsEmpty()))
                            {
                                // flItem is the parameter of the enclosing row lambda, so after
                                // this reassignment the remaining keys for the same row write into
                                // the new row, not the original one.
                                flItem = gc.AddFlItem(new FlItem() { FieldValue = new Dictionary<string, string>() });
                            }

                            // 修改当前费项对应的属性为代码
                            flItem.FieldValue[pro.TagName] = codes[0].CodeStr;
                            flItem.FieldTranslateValue[pro.TagName] = codes[0].CodeNameStr;

                            // The underscore copy records the code written in this pass; the
                            // clearing loop below compares against it.
                            flItem.FieldValue["_" + pro.TagName] = codes[0].CodeStr;

                            // 仅取价项目无需代码
                            if (pro == flPropDm)
                            {
                                flItem.FieldValue[pro.TagName + @"_order"] = codes[0].Description;
                            }
                            else
                            {
                                flItem.FieldValue[pro.TagName + @"_order"] = @"1";
                                // Applying any column other than the DM one resets DM to "0" on
                                // every row of the sub-project.
                                gc.FlItems.Foreach(item => { item.FieldValue[@"DM"] = "0"; });
                            }

                            //如果其他工程的费率与选择的这个工程的费率不同则，将这个工程的其他钱设置为0
                            //仅取价项目可以忽略
                            if (pro != flPropDm)
                                gc.FlItems.Foreach(item =>
                                {
                                    // Any other row with a nonzero value in this column and a
                                    // different recorded code is set to "0", so one code per
                                    // column survives in the sub-project.
                                    if (item.FieldValue.ContainsKey(pro.TagName) && item.FieldValue[pro.TagName] != @"0" && (item.FieldValue[@"_" + pro.TagName] != codes[0].CodeStr))
                                        item.FieldValue[pro.TagName] = @"0";
                                });
                        });
                    });

                    // The refresh runs once per sub-project, after all of its rows are updated.
                    ITableOperation.RefreshDataByGcAndProps(@gc, props);

                    System.Diagnostics.Debug.WriteLine(string.Format(@"{0}项{1}个费用数据生成完成！", gc.UniqueId, gc.FlItems?.Count ?? 0));
                });

                var list = new List<GcProp>();

                // This pass runs only when exactly one sub-project is selected and it is one of
                // the two named items under their named parents. Its siblings get FY_ZHDJ set to
                // "0000000000".
                if (fxgcIds.Count == 1)
                {
                    if (((StructBase)fxgcs[0].Parent).Name == "土木建筑工程" && fxgcs[0].DisplayName == "建筑工程(包括人防、地下室等)" ||
                        ((StructBase)fxgcs[0].Parent).Name == "装饰装修工程" && fxgcs[0].DisplayName == "墙纸、软包、窗帘工程")
                    {
                        var fxgc = fxgcs[0];

                        // Sibling selection: a childless Fxgc is kept only if its DB_ID is one of
                        // the two listed. Any other sibling is kept unless its DB_ID is one of
                        // them. The selected item itself is always excluded.
                        fxgc.Parent.Children.Where(p =>
                        {
                            if (p.GetType() == typeof(Fxgc) && p != fxgc && ((Fxgc)p).FxgcList.Count == 0)
                            {
                                return ((Fxgc)p).FieldValue["DB_ID"] == "0105010196" || ((Fxgc)p).FieldValue["DB_ID"] == "0116010196";
                            }

                            if (((Fxgc)p).FieldValue["DB_ID"] == "0105010196" || ((Fxgc)p).FieldValue["DB_ID"] == "0116010196")
                            {
                                return false;
                            }

                            return fxgc != p;
                        }).Foreach(p =>
                        {
                            // The list is shared across siblings, so it is emptied before each
                            // collection.
                            list.Clear();

                            _GetAllGcPropsForParentNode((Fxgc)p, list);

                            list.Foreach(gc =>
                            {
                                // Only elements whose name ends with "gc" are changed.
                                if (!gc.Element.Name.EndsWith("gc"))
                                {
                                    return;
                                }

                                // In a project view the change goes through AdjustDataItem;
                                // otherwise the field is set directly and the left pane refreshed.
                                if (catalog.Workspace.ActiveView.Tag is ProjectTag)
                                {
                                    using (var item = new AdjustDataItem())
                                    {
                                        item.OperationValueRecords = new List<Tuple<string, string, string>>();
                                        item.LoadDataByGCID(catalog.Workspace.ActiveView as IEditorMgr,
                                            new List<Tuple<string, string, string>>
                                            {
                                                        new Tuple<string, string, string>(@"FY_ZHDJ",
                                                            @"0000000000", @"2")
                                            }, gc);

                                        item.Start();
                                    }
                                }
                                else
                                {
                                    // An unchanged value is skipped to avoid a refresh.
                                    if (gc.FieldValue["FY_ZHDJ"] == "0000000000")
                                        return;

                                    gc.FieldValue["FY_ZHDJ"] = "0000000000";

                                    _RefreshDataFxgcLeft(catalog.Workspace, gc);
                                }
                            });
                        });
                    }
                }

                return true;
            });

            #endregion

            // Marks that Apply ran.
            this.Tag = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSJ = new DevExpress.XtraEditors.CheckEdit();
            this.chkGF = new DevExpress.XtraEditors.CheckEdit();
            this.chkCSF = new DevExpress.XtraEditors.CheckEdit();
            this.chkLR = new DevExpress.XtraEditors.CheckEdit();
            this.chkGLF = new DevExpress.XtraEditors.CheckEdit();
            this.chkFYTJ = new DevExpress.XtraEditors.CheckEdit();
            this.chkZhdj = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tvCatalogs = new RaldaZa.Framework.UIBase.cxTreeView();
            this.imgList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkSJ);
            this.groupBox1.Controls.Add(this.chkGF);
            this.groupBox1.Controls.Add(this.chkCSF);
            this.groupBox1.Controls.Add(this.chkLR);
            this.groupBox1.Controls.Add(this.chkGLF);
            this.groupBox1.Controls.Add(this.chkFYTJ);
            this.groupBox1.Controls.Add(this.chkZhdj);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(484, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "应用内容";
            // 
            // chkSJ
            // 
            this.chkSJ.Location = new System.Drawing.Point(12, 22);
            this.chkSJ.Name = "chkSJ";
            this.chkSJ.Properties.Caption = "税金";
            this.chkSJ.Size = new System.Drawing.Size(100, 19);
            this.chkSJ.TabIndex = 0;
            // 
            // chkGF
            // 
            this.chkGF.Location = new System.Drawing.Point(130, 22);
            this.chkGF.Name = "chkGF";
            this.chkGF.Properties.Caption = "规费";
            this.chkGF.Size = new System.Drawing.Size(100, 19);
            this.chkGF.TabIndex = 1;
            // 
            // chkCSF
            // 
            this.chkCSF.Location = new System.Drawing.Point(248, 22);
            this.chkCSF.Name = "chkCSF";
            this.chkCSF.Properties.Caption = "措施费";
            this.chkCSF.Size = new System.Drawing.Size(100, 19);
            this.chkCSF.TabIndex = 2;
            // 
            // chkLR
            // 
            this.chkLR.Location = new System.Drawing.Point(366, 22);
            this.chkLR.Name = "chkLR";
            this.chkLR.Properties.Caption = "利润";
            this.chkLR.Size = new System.Drawing.Size(100, 19);
            this.chkLR.TabIndex = 3;
            // 
            // chkGLF
            // 
            this.chkGLF.Location = new System.Drawing.Point(12, 50);
            this.chkGLF.Name = "chkGLF";
            this.chkGLF.Properties.Caption = "管理费";
            this.chkGLF.Size = new System.Drawing.Size(100, 19);
            this.chkGLF.TabIndex = 4;
            // 
            // chkFYTJ
            // 
            this.chkFYTJ.Location = new System.Drawing.Point(130, 50);
            this.chkFYTJ.Name = "chkFYTJ";
            this.chkFYTJ.Properties.Caption = "费用调整";
            this.chkFYTJ.Size = new System.Drawing.Size(100, 19);
            this.chkFYTJ.TabIndex = 5;
            // 
            // chkZhdj
            // 
            this.chkZhdj.Location = new System.Drawing.Point(248, 50);
            this.chkZhdj.Name = "chkZhdj";
            this.chkZhdj.Properties.Caption = "综合单价";
            this.chkZhdj.Size = new System.Drawing.Size(100, 19);
            this.chkZhdj.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 421);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(484, 40);
            this.panel1.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(316, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 25);
            this.button1.TabIndex = 0;
            this.button1.Text = "应用";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(397, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 25);
            this.button2.TabIndex = 1;
            this.button2.Text = "对比";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tvCatalogs);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 80);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(484, 341);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选择工程";
            // 
            // tvCatalogs
            // 
            this.tvCatalogs.CheckBoxes = true;
            this.tvCatalogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCatalogs.ImageList = this.imgList1;
            this.tvCatalogs.Name = "tvCatalogs";
            this.tvCatalogs.TabIndex = 0;
            this.tvCatalogs.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvCatalogs_AfterCheck);
            // 
            // imgList1
            // 
            this.imgList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // 应用于其他工程窗体
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 461);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Name = "应用于其他工程窗体";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "应用于其他工程";
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
