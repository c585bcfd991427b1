using RaldaZa.QD2013.Model;
using Newtonsoft.Json;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Forms;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// 智能排查项
    /// </summary>
    public class SmartAuditProjectCatlogCheckItem
    {
        /// <summary>
        /// 索引号
        /// </summary>
        public int Idx { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string MC { get; set; }
        /// <summary>
        /// 标识
        /// </summary>
        public long Ident { get; set; }
        /// <summary>
        /// 分类
        /// </summary>
        public ElementType CatType { get; set; }
        /// <summary>
        /// 审查结果
        /// </summary>
        public string Result { get; set; }
        /// <summary>
        /// 审查意见
        /// </summary>
        public string Suggestion { get; set; }
        /// <summary>
        /// 审查状态
        /// </summary>
        public CheckStatus Status { get; set; }
        /// <summary>
        /// 该规则是否已经被选中
        /// </summary>
        public bool Selected { get; set; }
        /// <summary>
        /// 地区
        /// </summary>
        public List<string> ContryList { get; set; }
        /// <summary>
        /// 项目简称
        /// </summary>
        public string XxjName { get; set; }
        /// <summary>
        /// 定额名称
        /// </summary>
        public string DekName { get; set; }
        /// <summary>
        /// 征求模板
        /// </summary>
        public string ZjmbName { get; set; }
        /// <summary>
        /// 安全文明施工费
        /// </summary>
        public double AQWMSGF { get; set; }
        /// <summary>
        /// 检查夜间施工增加费
        /// </summary>
        public double JJYJJZMJ { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>
        public SmartAuditProjectCatlogCheckItem Parent { get; set; }

        /// <summary>
        /// 审查项的路径
        /// </summary>
        public string Path { get; set; }
    }

    /// <summary>
    /// 检查配置类
    /// </summary>
    public class CheckConfig
    {
        /// <summary>
        /// 项目自检项
        /// </summary>
        public List<CheckItemConfig> XmCheckItems { get; set; }
        /// <summary>
        /// 定额自检项
        /// </summary>
        public List<CheckItemConfig> DeCheckItems { get; set; }
        /// <summary>
        /// 材料自检项
        /// </summary>
        public List<CheckItemConfig> ClCheckItems { get; set; }
        /// <summary>
        /// 其他自检项
        /// </summary>
        public List<CheckItemConfig> QtCheckItems { get; set; }


    }

    /// <summary>
    /// 检查项配置类
    /// </summary>
    public class CheckItemConfig
    {
        /// <summary>
        /// 分组名称
        /// </summary>
        public string GroupName { get; set; }
        /// <summary>
        /// 检查项目名称
        /// </summary>
        public string ItemName { get; set; }
    }


}
