/*
 * Defines a serializable element whose eight properties are all plain strings, including ones that
 * read like amounts or flags such as HJ and IsCustomFL, with no parsing or checks. It declares no
 * constructor, so it sets no ElementType of its own. It is the item type that the generic
 * CLDJFYXMZC wrapper enumerates.
 */
using System;

namespace RaldaZa.QD2013.Model.基础单价
{
    [Serializable]
    public class CLDJFYXMZC : Element
    {
        /// <summary>
        /// 名称
        /// </summary>
		private string mc;

        /// <summary>
        /// 名称
        /// </summary>
		public string MC
        {
            get
            {
                return mc;
            }
            set
            {
                mc = value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
		private string bz;

        /// <summary>
        /// 备注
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

        /// <summary>
        /// 比例
        /// </summary>
		private string bl;

        /// <summary>
        /// 比例
        /// </summary>
		public string BL
        {
            get
            {
                return bl;
            }
            set
            {
                bl = value;
            }
        }

		private string fl;

		public string FL
        {
            get
            {
                return fl;
            }
            set
            {
                fl = value;
            }
        }

		private string js;

		public string JS
        {
            get
            {
                return js;
            }
            set
            {
                js = value;
            }
        }

		/// <summary>
		/// Unlike the double HJ on the price element, this HJ is text, so moving values between the
		/// two needs a conversion.
		/// </summary>
		private string hj;

		public string HJ
        {
            get
            {
                return hj;
            }
            set
            {
                hj = value;
            }
        }

		private string jss;

		public string JSS
        {
            get
            {
                return jss;
            }
            set
            {
                jss = value;
            }
        }

		/// <summary>
		/// Held as a string, so what counts as set depends on how callers compare the text. Nothing
		/// here limits it to true or false.
		/// </summary>
		private string isCustomFL;

		public string IsCustomFL
        {
            get
            {
                return isCustomFL;
            }
            set
            {
                isCustomFL = value;
            }
        }
    }
}
