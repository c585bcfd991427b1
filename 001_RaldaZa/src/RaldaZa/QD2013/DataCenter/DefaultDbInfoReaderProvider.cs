/*
 * Maps a reader name to an info reader: "Sqlite" gives a SqliteDbInfoReader, "DbInfo" an
 * IniDbInfoReader, any other name null, and a null or empty name throws ArgumentNullException.
 */
using System;
using RaldaZa.QD2013.Data.Resources.ComposeResource;

namespace RaldaZa.QD2013.DataCenter
{
    /// <summary>
    /// 默认数据库信息读取器提供者
    /// </summary>
    public class DefaultDbInfoReaderProvider : DbInfoReaderProvider
    {
        public override IDbInfoReader GetDbInfoReader(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            switch (name)
            {
                case "Sqlite":
                    return new SqliteDbInfoReader();

                case "DbInfo":
                    return new IniDbInfoReader();

                default:
                    return null;
            }
        }
    }
}
