using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.WorkSpace.业绩备案
{
    partial class 导出业绩备案导则窗体
    {
        /// <summary>
        /// 是否填充疏通（导出时把数据填入业绩备案表）
        /// </summary>
        public bool IsSelectTz { get; set; }

        /// <summary>
        /// 是否把导出的表复制到所选目录 rootDir
        /// </summary>
        public bool IsSelectDir { get; set; }

        /// <summary>
        /// 导出的目标目录
        /// </summary>
        public string rootDir { get; set; }

        /// <summary>
        /// Lists the document's unit projects under the node, each tagged with its unit. A null
        /// doc (a category node with no units of its own) adds nothing.
        /// </summary>
        private void AddDwgcNode(Document doc, string ration, TreeNode node)
        {
            if (doc == null || node == null)
                return;
            foreach (Dwgc dwgc in doc.Dwgcs)
                node.Nodes.Add(new TreeNode(dwgc.MC) { Tag = dwgc });
        }

        /// <summary>
        /// The values of the filing forms for the category: project name, category and its
        /// total cost (CollectGczj).
        /// </summary>
        private Dictionary<string, string> GetBaxxValues(string gcZylb, string form)
        {
            return new Dictionary<string, string>
            {
                { "表单", form },
                { "工程名称", _doc.MC },
                { "工程类别", gcZylb },
                { "工程造价", CollectGczj(_doc, gcZylb).ToString("0.00") }
            };
        }

        /// <summary>财金填报的 DOC 表数据</summary>
        private Dictionary<string, string> caiJin(string gcZylb)
        {
            return GetBaxxValues(gcZylb, "财金");
        }

        /// <summary>DOC 表（疏通）数据</summary>
        private Dictionary<string, string> zhanDoubab(string gcZylb)
        {
            return GetBaxxValues(gcZylb, "DOC");
        }

        /// <summary>业主模板的 XLS 表数据</summary>
        private Dictionary<string, string> yzmb(string gcZylb)
        {
            return GetBaxxValues(gcZylb, "业主模板");
        }

        /// <summary>XLS 表（疏通）数据</summary>
        private Dictionary<string, string> zhanDoub(string gcZylb)
        {
            return GetBaxxValues(gcZylb, "XLS");
        }

        /// <summary>
        /// 检测评定与认定表：the 大坝安全评价认定 units' cost; nothing is filled without an input.
        /// </summary>
        private void FillJcpdrdb(Core input = null, bool isOpened = false)
        {
            if (input == null)
                return;
            input.SetValue("检测评定与认定", CollectGczj(_doc, "大坝安全评价认定").ToString("0.00"));
        }

        /// <summary>
        /// 认定机构信息：the project's name as the filing body's project.
        /// </summary>
        private void FillRdjcsInfo(Core input = null, bool isOpened = false)
        {
            if (input == null)
                return;
            input.SetValue("认定项目", _doc.MC);
        }

        /// <summary>
        /// 标识：the speciality the forms were filled for.
        /// </summary>
        private void fillBS(Core input)
        {
            input.SetValue("专业", GetZylb(_doc.CurRationspeciality));
        }

        private void TlGcgkOnRisize(object sender, EventArgs e)
        {
            tvProjectInfos.BestFitColumns();
        }

        /// <summary>
        /// 指定专业：a unit of any category except the canal ones (lostZhidingZyGclbs), for a node
        /// whose text has a name before its bracket code.
        /// </summary>
        private bool ZhidingzhuanyeFilter(Dwgc x, int gclbBeginIndex, string[] lostZhidingZyGclbs)
        {
            return gclbBeginIndex > 0 && !lostZhidingZyGclbs.Contains(x.zylb);
        }

        /// <summary>
        /// The unit category a node stands for: the code before the category name ("2.B" +
        /// "堤防工程"), the name alone without a code, with "合并" before it for merged units.
        /// </summary>
        private string GetGclb(string zylb, string gcbh, bool isHb)
        {
            string gclb = string.IsNullOrEmpty(gcbh) ? zylb : gcbh + zylb;
            return isHb ? "合并" + gclb : gclb;
        }
    }
}
