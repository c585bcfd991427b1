/*
 * Keeps two process-wide string-to-string dictionaries, _dict and _dict1, which the static
 * initializers create empty. Because they are static, their contents are shared by every caller in
 * the process, and a private static self slot starts null.
 */
using RaldaZa.Framework.Core.DB;
using RaldaZa.Framework.Record;
using RaldaZa.Framework.Ver;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Resources.ComposeResource;
using RaldaZa.QD2013.DataProcess.Model;
using RaldaZa.QD2013.DataProcess.Model.BaseMaterials;
using RaldaZa.QD2013.DataProcess.XmlConvert;
using RaldaZa.QD2013.Imp;
using System.Collections.Generic;

namespace RaldaZa.QD2013.Lock
{
    public class JjLock
    {
        private static IDictionary<string, string> _dict = new Dictionary<string, string>();
        private static IDictionary<string, string> _dict1 = new Dictionary<string, string>();
        private static JjLock _instance = null;
    }
}
