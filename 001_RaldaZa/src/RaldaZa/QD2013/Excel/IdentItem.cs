/*
 * Config entry with an identification key and string-keyed match items; the Matches auto-property
 * holds its own dictionary, apart from matches.
 */
namespace RaldaZa.QD2013.Excel
{
    using RaldaZa.QD2013.Data.LocalNetwork.Util;
    using RaldaZa.QD2013.Util;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;
    using System.Collections.Generic;

    public class IdentItem : XeItem
    {
        private Dictionary<string, MatchItem> matches;
        private string identKey;

        public Dictionary<string, MatchItem> Matches { get; }
    }
}
