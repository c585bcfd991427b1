/*
 * Loads ton conversion rules from XML and answers lookups by group. Load walks the whole element
 * tree and turns every HsItem element, at any depth, into a TonHsItem. GetHsItems filters the
 * loaded items by HSGROP. TonHsItem.IsMatchClMc tests a material name against the item's Match
 * rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RaldaZa.QD2013.Model;
using System.Xml.Linq;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.QD2013.QDBusiness;
using RaldaZa.Framework;
using RaldaZa.Framework.Extension;



namespace RaldaZa.QD2013.QDBusiness
{
    /// <summary>
    /// 吨换算类
    /// </summary>
    public class TonHsHelper : XmlConfigHelper<TonHsItem>
    {
        public override void Load(XElement element)
        {
            // The recursive walk visits an element before its children, so items come out in
            // document order. Only the HSGROP, match and Type attributes are read, with Type going
            // into Name. Tj, HsItems and Oprs are not filled by this method.
            Action<XElement, List<TonHsItem>> action = null;
            action = (hsElement, list) =>
            {
                if (hsElement.Name == "HsItem")
                {
                    list.Add(new TonHsItem()
                    {
                        HSGROP = hsElement.GetAttributeValue("HSGROP"),
                        Match = hsElement.GetAttributeValue("match"),
                        Name = hsElement.GetAttributeValue("Type")
                    });
                }
                if (hsElement.HasElements)
                {
                    hsElement.Elements().ForEach((XElement x) => action(x, list));
                }
            };
            var wcList = new List<TonHsItem>();
            action(element, wcList);
            // Items are collected first and then passed to Add one by one.
            wcList.ForEach(x => Add(x));
        }
        /// <summary>
        /// 通过换算类型获取对应的换算项
        /// HSGROP
        /// </summary>
        /// <param name="hsgroup"></param>
        /// <returns></returns>
        public List<TonHsItem> GetHsItems(string hsgroup)
        {
            // Uses an exact, case-sensitive match on HSGROP; an unknown group gives an empty list.
            return Items.Where<TonHsItem>(p => p.HSGROP == hsgroup).ToList();
        }

    }

    /// <summary>
    /// 换算项基类
    /// </summary>
    public class TonHsBase
    {
        private string _name;
        /// <summary>
        /// 换算项名称,标识用于区别不同换算项
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _tj;
        /// <summary>
        /// 统计过滤串
        /// </summary>
        public string Tj
        {
            get { return _tj; }
            set { _tj = value; }
        }
    }
    public class TonHsItem : TonHsBase
    {
        private string _match;
        /// <summary>
        /// 匹配符号,红头文件转换过来的比例字符串
        /// </summary>
        public string Match
        {
            get { return _match; }
            set { _match = value; }
        }
        


        private string _hsgrop;

        public string HSGROP
        {
            get { return _hsgrop; }
            set { _hsgrop = value; }
        }

        /// <summary>
        /// 换算子项集合
        /// </summary>
        private List<TonHsItem> _hsItems = new List<TonHsItem>();
        public List<TonHsItem> HsItems
        {
            get { return _hsItems; }
            set { _hsItems = value; }
        }

        /// <summary>
        /// 换算操作集合
        /// </summary>
        private List<TonHsOpr> _oprs = new List<TonHsOpr>();
        public List<TonHsOpr> Oprs
        {
            get { return _oprs; }
            set { _oprs = value; }
        }

        /// <summary>
        /// 扩展
        /// </summary>
        public void Expand()
        { }

        /// <summary>
        /// 是否符合匹配换算项
        /// </summary>
        /// <param name="aClMc"></param>
        /// <returns></returns>
        public bool IsMatchClMc(string aClMc)
        {
            // An empty Match falls back to "xxx~yyy". Only the part of aClMc before its first '~'
            // is used by the '@' rules, and a null aClMc throws.
            var list = Match;
            if (string.IsNullOrEmpty(list))
            {
                list = "xxx~yyy"; 
            }
            //比例匹配
            var start = list.Substring(0, 1);
            //区间匹配
            var end = list.Substring(list.Length-1,1);

            string[] names = aClMc.Split('~');
             // A leading '@' means the first name must equal the rest of Match, so "@Q235" matches
             // "Q235" and "Q235~x". A trailing '@' works the same way with the last character
             // removed.
             if(start=="@")
             {
                 var Clmc = list.Substring(1);
                 if(names[0]==Clmc)   return true;
                else
                     return false;
             }
            if(end=="@")
             {
                 var Clmc=list.Substring(0,list.Length-1);
                 if(names[0]==Clmc) return true;
                 else return false;
             }
                // Without '@', Match is read as "begin~end" and needs a '~', since index 1 of the
                // split is taken. A single name matches either bound, while two or more names must
                // match begin and end in that order. With "A~B", the names "A", "B" and "A~B"
                // match but "B~A" does not.
                if (names.Length==1)
                 {
                     var begin=list.Split('~')[0];
                     var ending=list.Split('~')[1];
                     if(names[0]==begin||names[0]==ending){ return true; }
                      else return false;
            }
            if (names.Length>=2)
            {
                var begin=list.Split('~')[0];
                var ending=list.Split('~')[1];
                if(names[0]==begin&&names[1]==ending)
                {
                    return true;
                 }
                else return false;
            
            }
            return false;
        }
    }
    /// <summary>
    /// 吨换算操作类
    /// </summary>
    public class TonHsOpr : TonHsBase
    {
    }
}
