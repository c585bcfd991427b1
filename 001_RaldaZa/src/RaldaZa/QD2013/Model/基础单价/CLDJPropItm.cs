/*
 * Defines a serializable element tagged 单价属性项 that stores a variable name, its value, a BJQLX text
 * and an explanatory note, all as plain strings taken without validation. Both constructors assign
 * the same ElementType.
 */
using System;

namespace RaldaZa.QD2013.Model.基础单价
{
    [Serializable]
    public class CLDJPropItm : Element
    {
        /// <summary>
        /// (构造函数)
        /// </summary>
        /// <param name="owner">属主集合</param>
        public CLDJPropItm(object owner) :
            base(owner)
        {
            this.ElementType = ElementType.单价属性项;
        }

        /// <summary>
        /// (构造函数)
        /// </summary>
        public CLDJPropItm()
        {
            // Needed because this constructor does not chain to the owner-taking one. Without it,
            // the parameterless path would not set the type tag.
            this.ElementType = ElementType.单价属性项;
        }

        /// <summary>
        /// 取值
        /// </summary>
        private string content;

        /// <summary>
        /// 取值
        /// </summary>
        public string CONTENT
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }

        /// <summary>
        /// 变量名
        /// </summary>
        private string varName;

        /// <summary>
        /// 变量名
        /// </summary>
        public string VARNAME
        {
            get
            {
                return varName;
            }
            set
            {
                varName = value;
            }
        }

        /// <summary>
        /// BJQLX is stored and returned unchanged. This class gives it no meaning and no checks.
        /// </summary>
        private string bjqlx;

        public string BJQLX
        {
            get
            {
                return bjqlx;
            }
            set
            {
                bjqlx = value;
            }
        }

        /// <summary>
        /// 取值说明
        /// </summary>
        private string bz;

        /// <summary>
        /// 取值说明
        /// </summary>
        public string BZ
        {
            get
            {
                return bz;
            }
            set
            {
                bz = value;
            }
        }
    }
}
