/*
 * Specializes XmlConfigHelper and keeps system and user items in separate dictionaries, plus a
 * static instance field.
 */
using RaldaZa.QD2013.Model;
using System.Collections.Generic;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 特殊变量精度设置
    /// </summary>
    public class 特殊变量精度设置 : XmlConfigHelper<特殊变量精度>
    {
        private readonly Dictionary<string, 特殊变量精度> _sysItems;
        private readonly Dictionary<string, 特殊变量精度> _userItems;
        /// <summary>
        /// Static, so one reference is shared by every caller.
        /// </summary>
        private static 特殊变量精度设置 _instance;
    }
}
