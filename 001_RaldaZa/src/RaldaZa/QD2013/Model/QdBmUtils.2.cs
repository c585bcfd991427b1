/*
 * Static access point for one shared matching helper, exposed through a read-only property.
 */
using RaldaZa.XmlHelper;
using RaldaZa.QD2013.QDCommon;
using RaldaZa.Win32;
using RaldaZa.Utility;



using DevExpress.XtraEditors;

using RaldaZa.Data;
using RaldaZa.Data.SQLite;




namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// 清单定额工具
    /// </summary>
    public abstract class QdBmUtils
    {         
        private static QdBhMatchHelper _qdBmMatch;


        /// <summary>
        /// Returns the same static instance to every caller; there is no setter.
        /// </summary>
        public static QdBhMatchHelper BmHelper
        {
            get
            {
                return _qdBmMatch;
            }
        }
    }
}
