/*
 * Fills a DBInfo from the [DbInfo] section of an ini file by reflection: every public, writable
 * string property takes the value of the key with the same name.
 */
using System.Reflection;
using RaldaZa.Framework.Core.Inifile;
using RaldaZa.QD2013.Data.Common.Utils;
using RaldaZa.QD2013.Data.Resources.ComposeResource;

namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// 从 ini 文件的 [DbInfo] 节读资料库信息：键名即 DBInfo 的文字属性名（ID、BH、DataName、ListingDB……）
    /// </summary>
    public class IniDbInfoReader : DbInfoReader
    {
        public const string Section = "DbInfo";

        public override DBInfo ReadDbInfo(string file)
        {
            var ini = new IniFile(file);
            var info = new DBInfo { DbName = "DbInfo", DbFile = file };
            foreach (var property in typeof(DBInfo).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.PropertyType != typeof(string) || !property.CanWrite)
                    continue;
                // Missing keys read as null and leave the property as it was, including DbName and
                // DbFile set above.
                var value = ini.ReadString(Section, property.Name, null);
                if (value != null)
                    property.SetValue(info, value, null);
            }
            return info;
        }
    }
}
