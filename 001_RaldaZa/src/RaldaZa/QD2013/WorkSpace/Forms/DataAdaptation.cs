/*
 * Browses a SQLite material database kept in the shared folder and copies chosen materials into a
 * table. Init opens the first file there and fills catalogtree, then adds a 公共册 branch. Selecting
 * a catalog node with a numeric key loads its materials into cltree, nesting them by the dots in
 * cl_code. Selecting a material stores its code, and the toolbar button copies that material into
 * dsConstructUnit2.Material. Init must run first, because it creates the sqlhelper that both the
 * selection handler and GengeralClass use.
 */
using RaldaZa.Framework.Core.DB;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    public partial class DataAdaptation : Form
    {
        /// <summary>
        /// 目录
        /// </summary>
        DataTable catalogs;
        /// <summary>
        /// Materials of the last selected catalog. It is null until one is picked, which the copy
        /// button checks.
        /// </summary>
        DataTable Materialstb;
        /// <summary>
        /// sqlite 数据库信息
        /// </summary>
        private sqlhelper sqlhelper;
        /// <summary>
        /// cl_code of the material last selected in cltree.
        /// </summary>
        string Copytext;
        /// <summary>
        /// The trees stay empty until Init is called.
        /// </summary>
        public DataAdaptation()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            
        }

        public void Init()
        {
            // The shared folder is created if it is missing, so GetFiles does not fail on a first
            // run. With no files, Init stops before opening a database and sqlhelper stays null.
            string RaldaZaSharedFilePath= PathHelper.GetTestSharePath();
            DirectoryInfo path = new DirectoryInfo(RaldaZaSharedFilePath);
            FileInfo[] filedate = path.GetFiles();
            if (filedate.Length == 0)
            {
                return;
            }
            // Only the first file in the folder listing is opened.
            sqlhelper = new sqlhelper(filedate[0].FullName);
            //目录树
            catalogtree.Nodes.Add("", "共享目录", 1);
            catalogs = sqlhelper.GetCatalogs();
            //区域显示
            for (int i = 0; i < catalogs.Rows.Count; i++)
            {
                // Makes one first-level node per distinct 册属性. The inner loop looks for a node
                // already keyed by that value; each catalog row then adds a node keyed by qycode
                // and showing cname, with one child keyed "0" that shows des.
                bool IsChengGo = false;
                for (int j = 0; j < catalogtree.Nodes[0].Nodes.Count; j++)
                {
                    if (catalogtree.Nodes[0].Nodes[j].Name == catalogs.Rows[i]["册属性"].ToString())
                    {
                        IsChengGo = true; break;
                    }
                }
                //未存在一级节点
                if (IsChengGo == false)
                {
                    //加区域
                    catalogtree.Nodes[0].Nodes.Add(catalogs.Rows[i]["册属性"].ToString(), catalogs.Rows[i]["册属性"].ToString(), 2, 2);
                }
                //加中类
                catalogtree.Nodes[0].Nodes[catalogs.Rows[i]["册属性"].ToString()].Nodes.Add(catalogs.Rows[i]["qycode"].ToString(), catalogs.Rows[i]["cname"].ToString(), 3, 3);
                //加小类
                catalogtree.Nodes[0].Nodes[catalogs.Rows[i]["册属性"].ToString()].Nodes[catalogs.Rows[i]["qycode"].ToString()].Nodes.Add("0", catalogs.Rows[i]["des"].ToString(), 5, 5);
            }
            //共享目录加通用项目
            GengeralClass();
            AddShareFile();
        }

        private void catalogtree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            int catid = 0;
            try
            {
                // Node keys double as ids. The root ("") and nodes with text keys fail to convert
                // and return here, and des nodes are keyed "0". Only numeric keys, such as a
                // qycode or the 公共册 key "1", load materials.
                catid = Convert.ToInt32(e.Node.Name);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp.Message);
                return;
            }
            if (catid == 0)
            {
                return;
            }
            // The material tree is rebuilt for each selected catalog.
            cltree.Nodes.Clear();
            Materialstb = sqlhelper.GetMatarials(catid.ToString());//从数据库查询材料信息


            //目录节点算法
            for (int i = 0; i < Materialstb.Rows.Count; i++)
            {
                //第一层目录节点，剩余长度大于子长度度加标签
                if (Materialstb.Rows[i]["cl_code"].ToString().Length - 1 == 0)
                {
                    // A one-character code such as "1" becomes a top-level node.
                    cltree.Nodes.Add(Materialstb.Rows[i]["cl_code"].ToString(), Materialstb.Rows[i]["name"].ToString(), 1);
                }
                //根节点置顶
                else if (Materialstb.Rows[i]["cl_code"].ToString().Length - 1 == Materialstb.Rows[i]["cl_code"].ToString().LastIndexOf("."))
                {
                    // A code ending in a dot hangs under the code without that dot, so "1.2." goes
                    // under "1.2". Both switch cases add under the first match found anywhere in
                    // the tree, so a parent row must come before its children in the table.
                    switch (cltree.Nodes.Find(Materialstb.Rows[i]["cl_code"].ToString().Substring(0, Materialstb.Rows[i]["cl_code"].ToString().Length - 1), true).Length - 1)
                    {
                        case 0:
                            cltree.Nodes.Find(Materialstb.Rows[i]["cl_code"].ToString().Substring(0, Materialstb.Rows[i]["cl_code"].ToString().Length - 1), true)[0].Nodes.Add(Materialstb.Rows[i]["cl_code"].ToString(), Materialstb.Rows[i]["name"].ToString(), 1);
                            break;
                        default:
                            cltree.Nodes.Find(Materialstb.Rows[i]["cl_code"].ToString().Substring(0, Materialstb.Rows[i]["cl_code"].ToString().Length - 1), true)[0].Nodes.Add(Materialstb.Rows[i]["cl_code"].ToString(), Materialstb.Rows[i]["name"].ToString(), 1);
                            break;
                    }
                }
                else
                {
                    // Otherwise the parent is the code up to its last dot, so "1.2" goes under
                    // "1".
                    switch (cltree.Nodes.Find(Materialstb.Rows[i]["cl_code"].ToString().Substring(0, Materialstb.Rows[i]["cl_code"].ToString().LastIndexOf(".")), true).Length - 1)
                    {
                        case 0:
                            cltree.Nodes.Find(Materialstb.Rows[i]["cl_code"].ToString().Substring(0, Materialstb.Rows[i]["cl_code"].ToString().LastIndexOf(".")), true)[0].Nodes.Add(Materialstb.Rows[i]["cl_code"].ToString(), Materialstb.Rows[i]["name"].ToString(), 1);
                            break;
                        default:
                            cltree.Nodes.Find(Materialstb.Rows[i]["cl_code"].ToString().Substring(0, Materialstb.Rows[i]["cl_code"].ToString().LastIndexOf(".")), true)[0].Nodes.Add(Materialstb.Rows[i]["cl_code"].ToString(), Materialstb.Rows[i]["name"].ToString(), 1);
                            break;
                    }
                }
            }
            //显示根节点
            for (int i = 0; i < cltree.Nodes.Count; i++)
            {
                // Top-level nodes get image 3 when they have no children and image 4 when they do.
                switch (cltree.Nodes[i].Nodes.Count)
                {
                    case 0:
                        cltree.Nodes[i].ImageIndex = 3;
                        break;
                    default:
                        cltree.Nodes[i].ImageIndex = 4;
                        break;
                }
            }


        }
        /// <summary>
        /// 公共册数据表
        /// </summary>
        private void GengeralClass()
        {
            // Adds a 公共册 node keyed "1" with 建筑专业 and 装饰专业 under it. Each of the two gets a full
            // copy of every catalog row, re-queried once per branch.
            catalogtree.Nodes[0].Nodes.Add("1", "公共册", 11, 11);
            string[] PublicCatalog = new string[2] { "建筑专业", "装饰专业" };
            for (int i = 0; i < PublicCatalog.Length; i++)
            {
                catalogtree.Nodes[0].Nodes["1"].Nodes.Add(PublicCatalog[i], PublicCatalog[i], 2, 2);
                DataTable tbcatalogs = sqlhelper.GetCatalogs();
                for (int j = 0; j < tbcatalogs.Rows.Count; j++)
                {
                    // Index i picks the branch just added, and j picks the cname node just added,
                    // because each branch starts empty.
                    catalogtree.Nodes[0].Nodes["1"].Nodes[i].Nodes.Add(tbcatalogs.Rows[j]["qycode"].ToString(), tbcatalogs.Rows[j]["cname"].ToString(), 3, 3);
                    catalogtree.Nodes[0].Nodes["1"].Nodes[i].Nodes[j].Nodes.Add("0", tbcatalogs.Rows[j]["des"].ToString(), 5, 5);
                }
            }
        }
        /// <summary>
        /// 共享文件
        /// </summary>
        private void AddShareFile()
        {
        }

        private void cltree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node key is the material's cl_code, which the copy button looks up.
            Copytext = e.Node.Name;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            if (Materialstb == null)
            {
                return;
            }
            // Single quotes are doubled so that a code containing one still forms a valid
            // DataTable.Select filter.
            DataRow[] dr = Materialstb.Select("cl_code='" + (Copytext ?? "").Replace("'", "''") + "'");
            if(dr.Length== 0)
            {
                return;
            }
            // Adds the first matching row with quantity 0. The bcj price is rounded to 点类.单价精度
            // decimals, so if that value is 2, 12.3456 becomes 12.35.
            DataRow newRow = dsConstructUnit2.Material.NewRow();
            newRow["编号"] = dr[0]["cl_code"];
            newRow["名称"] = dr[0]["name"];
            newRow["单位"] = dr[0]["unit"];
            newRow["单价"] = Math.Round(Convert.ToDouble(dr[0]["bcj"]), 点类.单价精度);
            newRow["数量"] = 0;
            dsConstructUnit2.Material.Rows.Add(newRow);
        }
    }
}
