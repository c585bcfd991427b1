/*
 * One row of a catalog comparison's detail. It holds the compared catalog value, its message, its
 * validity flag, a member path and TBR. ShowDetails in CatalogCompareResultDataModel creates and
 * fills these rows.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using QB.Core.Base;
using QB.Model;
using System.Xml.Serialization;

namespace QB.Core.DataModels
{
    [Serializable]
    public class CatalogCompareResultColumnDataModel
    {
        string tBR;
        string message;
        bool isValid;
        string memberpath;
        Catalog value1;

        /// <summary>
        /// ShowDetails sets this to an indexed label such as "putong[1]".
        /// </summary>
        public string MemberPath { get => memberpath; set => memberpath = value; }
        public string TBR { get => tBR; set => tBR = value; }
        public Catalog Value { get => value1; set => value1 = value; }
        public string Message { get => message; set => message = value; }
        public bool IsValid { get => isValid; set => isValid = value; }       
    }
}
