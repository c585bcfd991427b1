/*
 * Holds one fee-rate category: its name (Mc), working rate (Fl), system rate (XtFl), rate-formula
 * text (FlJss) and category (Lb). The generic subclass adds a child list of type T and returns it
 * as the category's children. Both CaleJss overloads end by copying XtFl into Fl. DivMcLb cleans
 * the name and category after they are loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.Framework.Core;
namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 分类的基础类
    /// </summary>
    [Serializable]
    public class FlBaseItem<T> : FlBaseItem where T : IElementList, new()
    {
        private T _items;
        /// <summary>
        /// 获得分列表
        /// </summary>
        public T Items
        {
            get { return _items; }
            set
            {
                _items = value;
            }
        }

        /// <summary>
        /// 获取子元素列表
        /// </summary>
        /// <param name="isNew">
        /// 现有模型则获取模型中元素列表，反之则根据父元素选择符，在属性中获取
        /// </param>
        /// <returns></returns>
        public override IElementList GetChildElementList(bool isNew = false)
        {
            // Returns Items for either value of isNew, and null if Items was never set.
            return Items;
        }
    }

    [Serializable]
    public class FlBaseItem : Element
    {
        private string _mc;
        /// <summary>
        /// 费率分类名称
        /// </summary>
        public string Mc
        {
            get { return _mc; }
            set
            {
                _mc = value;
            }
        }


        private double _fl;
        /// <summary>
        /// 费率分类系数
        /// </summary>
        public double Fl
        {
            get { return _fl; }
            set
            {
                _fl = value;
            }
        }


        private double _xtfl;
        /// <summary>
        /// 系统费率分类系数
        /// </summary>
        public double XtFl
        {
            get { return _xtfl; }
            set
            {
                _xtfl = value;
            }
        }

        private string _flJss;
        /// <summary>
        /// 费率分类系数取值的计算公式
        /// </summary>
        public string FlJss
        {
            get { return _flJss; }
            set
            {
                _flJss = value;
            }
        }

        string _lb;
        /// <summary>
        /// 专业
        /// </summary>
        public string Lb
        {
            get { return _lb; }
            set { _lb = value; }
        }

        /// <summary>
        /// 计算费率
        /// </summary>
        /// <param name="propList"></param>
        public void CaleJss(IEnumerable<GcProp> propList)
        {
            // Wraps the list in a finder that returns, for each key asked, the first GcProp whose
            // Name equals it, or null.
            this.CaleJss(new KvFinder
            {
                KeyValueFinder = x => propList.FirstOrDefault(y => y.Name == x)
            });
        }

        /// <summary>
        /// 计算费率
        /// </summary>
        /// <param name="finder"></param>
        public void CaleJss(IKvFinder finder)
        {
            // Only resets the working rate to the system rate, so a rate of 0.35 in XtFl gives Fl
            // 0.35.
            Fl = XtFl;        
        }


        /// <summary>
        /// 分配费率分类
        /// </summary>
        /// <param name="fyDeFyItem">The fy De fy item.</param>
        public void AssignFyDeFyItem(FyDeFyItem fyDeFyItem)
        {
           
        }

        /// <summary>
        /// 解析专业说明
        /// </summary>
        public void DivMcLb()
        {
            // A null Mc throws NullReferenceException at the first IndexOf.
            string text = Mc;
            // Both the ASCII and the full-width parenthesis count; IndexOfAny cuts at whichever
            // comes first, so "电气(甲)" becomes "电气", and a name without either stays unchanged.
            if (text.IndexOf('(') >= 0 || text.IndexOf('（') >= 0)
                text = text.Substring(0, text.IndexOfAny(new[] { '(', '（' })); 

            Mc = text;
            // An existing category is kept; null becomes an empty string.
            Lb = (Lb != null) ? Lb : "";
        }

        /// <summary>
        /// 判断费率是否已修改
        /// </summary>
        public bool IsChangedFl()
        {

            // Reports unchanged in every case.
            return false;
        }
    }
}
