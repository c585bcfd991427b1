using System;
using System.Collections.Generic;

namespace RaldaZa.Framework.Serialization
{
    /// <summary>
    /// NanoXML的基类
    /// </summary>
    class NanoXMLBase //基类
    {
        /// <summary>
        /// 另外一个判断空白字符的函数，本身C#的char类有方法实现判断，但当出现中文空格时，得到的字符为码值12288
        /// </summary>
        /// <param name="c">待检字符</param>
        /// <returns>true或者false</returns>
        protected static bool IsSpace(char c) //另外一个判断空白字符的函数，本身C#的char类有方法实现判断，但当出现中文空格时，得到的字符为码值12288
        {
            switch (c)
            {
                case ' ':   //半角SPACE
                case '\t':  //制表符
                case '\n':  //换行符
                case '\r':  //回车符
                // Besides the four ASCII blanks, only U+3000 counts as white space here; other
                // Unicode spaces are not skipped.
                case '　':  //全角SPACE
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// 跳过空格
        /// </summary>
        /// <param name="str">string</param>
        /// <param name="i">index</param>
        protected static void SkipSpaces(string str, ref int i)//跳过空格
        {
            int l = str.Length;
            while (i < l && IsSpace(str[i])) ++i;   //一直跳到非空为止，要么就跳到结束
        }
        /// <summary>
        /// 获取值（当前开始，遇到终止符)，主要用于获取当前节点之间到下一个节点的值
        /// </summary>
        /// <param name="str">string</param>
        /// <param name="i">index</param>
        /// <param name="endChar">终止符</param>
        /// <param name="endChar2">除终止符外的另一个终止符</param>
        /// <param name="stopOnSpace">true,遇到多个空格终止</param>
        /// <returns>value</returns>
        protected static string GetValue(string str, ref int i, char endChar, char endChar2, bool stopOnSpace)//获取值（当前开始，遇到终止符)，主要用于获取当前节点之间到下一个节点的值
        {
            var start = i;  //child:<lut id=""112"" attr=""255,255,255,255,False,1,定义线类型""/>,lut开始的位置
            string quote = null;    
            int l = str.Length;
            // End characters, and white space when stopOnSpace is set, stop the scan only outside
            // quotes; i is left on the stopping character, not past it, or at str.Length when none
            // is found.
            while (i < l)
            {
                var c = str[i]; //获取下一个字符，就是c,以上例子，就是第一个"字符
                if (IsQuote(c)) //到了结尾
                {
                    if (quote != null)  //quote开始不为null
                    {
                        if (quote == c.ToString())  //且int query==当前char
                            quote = null;   //跳出quote，那也结束，quote用于是否之前出现了单双引号
                    }
                    else
                        quote = c.ToString();   //如果第一次到了这里，则quote为单引号或双引号
                }
                else
                    if (quote == null && ((c == endChar || c == endChar2) || stopOnSpace && IsSpace(c)))
                    break;
                ++i;
            }
            // Example: for a="1" b starting at 0 with endChar '=', the result is "a" and i stays
            // on the '=' at index 1.
            return str.Substring(start, i - start); //比如i是c:第一个引号，start是l开始的位置，所以当前节点是<lut id=""
        }
        /// <summary>
        /// 判断单引号或双引号
        /// </summary>
        /// <param name="c">char</param>
        /// <returns>true或者false</returns>
        protected static bool IsQuote(char c)
        {
            switch (c)
            {
                case '\'':
                case '"':
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// 用于报存节点的属性
        /// </summary>
        /// <param name="str">string</param>
        /// <param name="i">index</param>
        /// <param name="attributes">list</param>
        /// <param name="endChar">终止符</param>
        /// <param name="endChar2">除终止符外的另一个终止符</param>
        /// <returns>value</returns>
        protected static string ParseAttributes(string str, ref int i, List<NanoXMLAttribute> attributes, char endChar, char endChar2)//用于报存节点的属性
        {
            do
            {
                // The following i++ assumes this call stopped on '='.
                var name = GetValue(str, ref i, '=', '=', true);  //获取属性名子和值,比如<lut 当前i下标为lut后面的空格处:子为:   id
                i++;	//跳到引号上
                // The value keeps its quotes, and spaces inside quotes do not end it, so name="a
                // b" gives a b after the trimming below.
                var value = GetValue(str, ref i, endChar, endChar2, true);   //获取带引号的属性值，遇到空白或终止符结束
                // The first and last characters are both dropped, so "12" in quotes becomes 12; a
                // one-character value is kept as it is.
                if (value.Length > 1 && IsQuote(value[0]))  //去掉两端的引号
                    value = value.Substring(1, value.Length - 2);
                attributes.Add(new NanoXMLAttribute(name, value));   //以下仍然以c:lut id=""12232""为例：此方法获取到值12232，并添加到属性列表里
                SkipSpaces(str, ref i); //到下一个空格
                if (i >= str.Length)    //结束解析
                    break;
                // i is left on the terminator so the node constructor can tell a self-closing '/'
                // from '>'.
                if (str[i] == endChar || str[i] == endChar2)    //到了结束，比如<lut>。。。。</lut>:endChar只真对根节点的结束符，比如左右括号
                    break;
            } while (true);
            return str.Substring(i);    //返回剩余的字符串
        }
    }
    /// <summary>
    /// NanoXML的文档，用于解析xml文件头部的版本、编码、独立等
    /// </summary>
    class NanoXMLDocument : NanoXMLBase    //NanoXML的文档，用于解析xml文件头部的版本、编码、独立等
    {
        NanoXMLNode rootNode;   //根节点
        List<NanoXMLAttribute> declarations;    //属性集合列表
        /// <summary>
        /// 构造函数，这里未开放定义xml文档申明头部属性的功能，但定义集合编程升级版还是需要的
        /// </summary>
        /// <param name="xmlString">xml的字符串源</param>
        public NanoXMLDocument(string xmlString)   //xmldocument类似于xmlreader
        {
            int l = xmlString.Length;
            int i = 0;  //i用于跳过头部空格
            SkipSpaces(xmlString, ref i);   //一直跳到第一个非空值，一般是<lut>这样，然后i的位置在<位置
            //读取头部
            if (i + 5 < l && xmlString.Substring(i, 5) == "<?xml")   //头部申明数等于字符<lut?xml的数量，并且申明读取位置和字符串长度
            {
                i += 5;	//越过<?xml
                // Example: for <?xml version="1.0"?><a/> this returns the text version="1.0" with
                // its leading blank and leaves i on the '?' at 19; the next step moves i to the
                // '<' at 21.
                var str = GetValue(xmlString, ref i, '?', '>', false); //获取值（当前开始，遇到终止符)，主要用于获取当前节点之间到下一个节点的值
                i += 2;	//越过?>，到读取下一个节点了
                declarations = new List<NanoXMLAttribute>();    //声明，也就是申明头部属性集合
                int j = 0;  //头部属性字符串中的位置
                SkipSpaces(str, ref j);
                // Parsed with its own index; the '?' and '>' were already cut off, so parsing ends
                // at the end of the declaration text.
                if (j < str.Length)
                    ParseAttributes(str, ref j, declarations, '?', '>');    //然后就是解析仅仅申明头部的属性，存到declarations中
                SkipSpaces(xmlString, ref i);    //跳到第一个节点，比如在这里，就跳到了根节点<lut处
                // A document holding only a declaration has no root, and RootNode returns null.
                if (i >= l)
                    return;    //已经到了文本最后
            }
            rootNode = new NanoXMLNode(xmlString, ref i);    //根据实例化根节点，解析根节点包括的字符串，明确子节点和属性等
        }
        /// <summary>
        /// xml文档的根节点
        /// </summary>
        public NanoXMLNode RootNode { get { return rootNode; } }
        /// <summary>
        /// 文档的属性定义列表
        /// </summary>
        public IEnumerable<NanoXMLAttribute> Declarations { get { return declarations; } }  //透明数组，返回声明
    }
    /// <summary>
    /// xml的节点，用于描述节点的所有性质
    /// </summary>
    class NanoXMLNode : NanoXMLBase    //用于描述一个个节点的信息，继承属性
    {
        string value;   //节点的值，如果是正常节点，则为null值，如果是文本节点，则str.substring即为它的值
        string name;    //节点的名称
        List<NanoXMLNode> subNodes; //子节点，如果当前节点是文本节点，下面就没有子节点了
        List<NanoXMLAttribute> attributes;  //属性集合 
        /// <summary>
        /// 构造函数，具体结束其结构和属性值
        /// </summary>
        /// <param name="str">待读入的子字符串</param>
        /// <param name="i">读入的index引用</param>
        internal NanoXMLNode(string str, ref int i)    //根据字符串输入来定位这个节点的x属性,这里用到的是两个NanoXMLNode无参的构造函数
        {
            // Get name
            SkipSpaces(str, ref i); //跳到节点的开始符<处
            ++i;    //越过<
            // The name stops at '/', '>' or white space, and i stays on that character.
            name = GetValue(str, ref i, '/', '>', true);    //获取值（当前开始，遇到终止符)，主要用于获取当前节点之间到下一个节点的值,，获取节点名称
            // Get attributes
            if (name.Length > 0 && name[0] != '/') //不是/，也就是<lut 后面的是不是，,/这样代表的是结束节点标记:获取属性
            {
                SkipSpaces(str, ref i); //读入的index引用,没到终止符，已经跳掉了名称
                // The list is created only when something other than '>' or '/' follows the name,
                // so Attributes is null for bare tags.
                if (i < str.Length && str[i] != '>' && str[i] != '/')    //跳到了第二个节点,lut，也就是<lut
                {
                    attributes = new List<NanoXMLAttribute>();  //属性集合列表
                    ParseAttributes(str, ref i, attributes, '/', '>');   //以<lut id="atb"...为例：解析节点属性，/，>是结束符
                }
            }
            // Get value
            if (str[i] != '/')//没到终止符/<lut ></lut>这样
            {
                ++i;    //跳到下一个节点
                while (i < str.Length)
                {
                    SkipSpaces(str, ref i); //跳到lut节点的属性id处
                    // Text is read only on the first pass, so Value holds the text before the
                    // first child; subNodes becomes an empty list even when the element has no
                    // children.
                    if (subNodes == null)   //子节点为null
                    {
                        if (i < str.Length && str[i] != '<')    //下一个节点不是<,<是根节点的开始，不会出现两个根节点，除非根节点嵌套<lut><lut></lut></lut><lut2><lut2></lut2></lut2>
                        {
                            //因为这个是子节点，当然不会从<开始：比如例子为<lut id =""><lut-1 atrt="" /></lut>
                            value = GetValue(str, ref i, '<', '<', false);  //再拿到节点的值：由于这样的嵌套，其作用非常简单，就是把当前节点的值找出来
                        }
                        subNodes = new List<NanoXMLNode>(); //创建子节点，以【c:<lut id=""><lut-1 atrt="" /></lut>】:再往后走：c:<lut-1 atrt="" /></lut>
                    }
                    // Sub-node
                    int p = i;
                    // Text that follows a child element also ends the loop.
                    if (p < str.Length && str[p] != '<')    //如果是文本节点，一般就退出循环了,【c:<lut id=""><lut-1 atrt="" /></lut>】:此解析出来的是c:<lut-1 atrt="" /></lut>
                        break;
                    ++p;
                    if (p < str.Length && str[p] == '/')    //</代表着真的节点结束了，就退出循环【c:<lut id=""><lut-1 atrt="" /></lut>】:此解析出来的是c:</lut>
                        break;
                    // The recursive call moves i past the whole child, including its closing tag
                    // or "/>".
                    subNodes.Add(new NanoXMLNode(str, ref i));   //在往里添枷子节点,这一步是递归解析子节点的过程:第一次【c:<lut id=""><lut-1 atrt="" /></lut>】，取得lut-1
                }
                // Skip the closing tag
                if (i + 1 < str.Length && str[i] == '<' && str[i + 1] == '/')    //退出节点循环后，也就意味着整个节点要结束，越过当前节点的结束标记
                {
                    GetValue(str, ref i, '>', '>', false); //直接跳到最后的>，当前节点结束
                    ++i;
                }
            }
            else
                i += 2; //越过/>
        }
        /// <summary>
        /// 节点对应的值
        /// </summary>
        public string Value { get { return value; } }
        /// <summary>
        /// 节点的名称
        /// </summary>
        public string Name { get { return name; } }
        /// <summary>
        /// 子节点集合，以便能够多态仅仅获取迭代的方法
        /// </summary>
        public IEnumerable<NanoXMLNode> SubNodes { get { return subNodes; } }
        /// <summary>
        /// 属性集合，以倍儿多态仅仅用于迭代的方法
        /// </summary>
        public IEnumerable<NanoXMLAttribute> Attributes { get { return attributes; } }
        /// <summary>
        /// 基于名称、下标器，检索子节点
        /// </summary>
        /// <param name="nodeName">【子】节点搜索的名称</param>
        /// <returns>NanoXMLNode</returns>
        public NanoXMLNode this[string nodeName]        //下标器
        {
            get
            {
                // Returns the first child whose name matches exactly, case-sensitive; null when
                // there are no children or no match.
                if (subNodes == null) return null;
                for (int i = 0; i < subNodes.Count; ++i)
                    if (subNodes[i].name == nodeName)
                        return subNodes[i];
                return null;
            }
        }
        /// <summary>
        /// 基于属性名称检索本节点属性，尽管该节点提供了多态可以用于迭代，但个别情况依然提供了搜索本节点属性的方法
        /// </summary>
        /// <param name="attributeName">属性名</param>
        /// <returns></returns>
        public NanoXMLAttribute GetAttribute(string attributeName)
        {
            // Same rule as the indexer: first exact name match, or null.
            if (attributes == null) return null;
            for (int i = 0; i < attributes.Count; ++i)
            {
                if (attributes[i].Name == attributeName)
                    return attributes[i];
            }
            return null;
        }
    }
    /// <summary>
    /// NanoXMLAttribute 属性描述对象
    /// </summary>
    class NanoXMLAttribute  //属性了
    {
        string name;    //属性名称
        string value;   //属性值
        /// <summary>
        /// 查看属性名称
        /// </summary>
        public string Name { get { return name; } }
        /// <summary>
        /// 获取属性值
        /// </summary>
        public string Value { get { return value; } }
        /// <summary>
        /// 构造函数，定义属性名称和属性值
        /// </summary>
        /// <param name="name">属性名称</param>
        /// <param name="value">属性值</param>
        internal NanoXMLAttribute(string name, string value)
        {
            this.name = name;
            this.value = value;
        }
    }
    /// <summary>
    /// 异常处理类，用于当解析过程发生异常时
    /// </summary>
    class XMLParsingException : Exception
    {
        public XMLParsingException(string message)
            : base(message)
        { }
    }
}
