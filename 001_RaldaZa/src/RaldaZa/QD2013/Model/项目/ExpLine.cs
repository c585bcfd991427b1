/*
 * Holds one line of a quantity formula: its expression text, an optional description, the
 * evaluated result, whether it counts toward sums, and the Element it measures. ExpHelper keeps
 * these lines in ElementList<ExpLine>, pairs edited and base lines by Element, and treats a pair
 * as changed only when their Name differs.
 */
using RaldaZa.QD2013.Model.组价;
using System;
using System.Xml.Serialization;

namespace RaldaZa.QD2013.Model.项目
{
    [Serializable]
    public class ExpLine : Element
    {
        private string desc;
        private string exp;
        private double result;
        private bool isAdd;
        private string yydm;

        public string Desc
        {
            get
            {
                return desc;
            }
            set
            {
                desc = value;
            }
        }

        /// <summary>
        /// ExpHelper's CalcValue sets Result to the item quantity instead of evaluating this text
        /// when it matches the element's cached expression.
        /// </summary>
        public string Exp
        {
            get
            {
                return exp;
            }
            set
            {
                exp = value;
            }
        }

        /// <summary>
        /// Starts as NaN, so a line never evaluated differs from one that evaluated to 0.
        /// </summary>
        public double Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }

        /// <summary>
        /// Only lines with IsAdd set are counted in summed results.
        /// </summary>
        public bool IsAdd
        {
            get
            {
                return isAdd;
            }
            set
            {
                isAdd = value;
            }
        }

        public string Yydm
        {
            get
            {
                return yydm;
            }
            set
            {
                yydm = value;
            }
        }
        /// <summary>
        /// 计算式所对应的工程量元素
        /// </summary>
        public Element Element { get; set; }

        public ExpLine()
        {
             Result = double.NaN;     
        }
    }
}
