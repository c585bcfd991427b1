using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using QB.Core.Helpers;
using RaldaZa.QD2013.Data;
using RaldaZa.QD2013.Data.Common.Utils;
using QB.Core.Common;
using Xunit;

namespace RaldaZa.Tests
{
    public class OutsidePackagesTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "raldaza-outside-" + Guid.NewGuid().ToString("N"));

        public OutsidePackagesTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void SqLiteDbHelper_CreatesWritesAndReadsADatabaseFile()
        {
            var path = Path.Combine(_folder, "qd.db");
            var helper = new SqLiteDbHelper(path);
            helper.CreateDbFile();
            helper.ExecuteNonQuery("CREATE TABLE ration (ID INTEGER PRIMARY KEY, CODE TEXT, PRICE REAL)");
            var id = helper.ExecuteInsertQuery("INSERT INTO ration (CODE, PRICE) VALUES (@code, @price)",
                new IDataParameter[] { new SQLiteParameter("@code", "A1-1"), new SQLiteParameter("@price", 12.5) });
            helper.Close();

            Assert.True(SqLiteDbHelper.IsSqliteOrgFile(path));
            Assert.True(SqliteDatabase<AppDatabase>.IsSqliteOrgFile(path));
            var text = Path.Combine(_folder, "mat.txt");
            File.WriteAllText(text, "SQLite format 2 and more text");
            Assert.False(SqliteDatabase<AppDatabase>.IsSqliteOrgFile(text));
            var reopened = new SqLiteDbHelper(path);
            var table = reopened.ExecuteDataTable("SELECT ID, CODE, PRICE FROM ration WHERE CODE = @code",
                new[] { new SQLiteParameter("@code", DbType.String, 50) { Value = "A1-1" } });
            reopened.Close();

            Assert.Equal("1", id);
            Assert.Single(table.Rows);
            Assert.Equal("A1-1", table.Rows[0]["CODE"]);
            Assert.Equal(12.5, Convert.ToDouble(table.Rows[0]["PRICE"]));
        }

        [Fact]
        public void SqLiteDbHelper_BatchRollsBackWhenOneStatementFails()
        {
            var helper = new SqLiteDbHelper(Path.Combine(_folder, "batch.db"));
            helper.CreateDbFile();
            helper.ExecuteNonQuery("CREATE TABLE fee (NAME TEXT)");

            Assert.ThrowsAny<Exception>(() => helper.ExecuteNonQuery(
                new[] { "INSERT INTO fee (NAME) VALUES ('a')", "INSERT INTO missing_table (NAME) VALUES ('b')" }, null));

            Assert.Equal(0L, Convert.ToInt64(helper.ExecuteScalar("SELECT COUNT(*) FROM fee")));
            Assert.False(helper.ExecuteExistColumnQuery("SELECT NO_SUCH_COLUMN FROM fee"));
            Assert.True(helper.ExecuteExistColumnQuery("SELECT NAME FROM fee"));
            helper.Close();
        }

        [Fact]
        public void ZipHelper_ZipsAFileWithItsPasswordAndUnzipsItBack()
        {
            var source = Path.Combine(_folder, "report.txt");
            File.WriteAllText(source, "清单 bill of quantities", Encoding.UTF8);
            var archive = Path.Combine(_folder, "report.zip");
            var helper = new ZipHelper();

            Assert.True(helper.ZipFile(source, archive, 6));
            Assert.Equal(string.Empty, helper.UZip(archive, Path.Combine(_folder, "out")));

            Assert.Equal("清单 bill of quantities", File.ReadAllText(Path.Combine(_folder, "out", "report.txt"), Encoding.UTF8));
            Assert.False(helper.ZipFile(Path.Combine(_folder, "missing.txt"), archive, 6));
        }

        [Fact]
        public void ZipHelper_SkipsEntriesThatWouldLandOutsideTheTargetFolder()
        {
            var archive = Path.Combine(_folder, "evil.zip");
            using (var zip = new ZipOutputStream(File.Create(archive)))
            {
                zip.Password = "ZIP_PASSWORD_PLACEHOLDER";
                foreach (var name in new[] { "../escaped.txt", "kept.txt" })
                {
                    zip.PutNextEntry(new ZipEntry(name));
                    var bytes = Encoding.UTF8.GetBytes(name);
                    zip.Write(bytes, 0, bytes.Length);
                }
            }
            var target = Path.Combine(_folder, "target");

            new ZipHelper().UZip(archive, target);

            Assert.True(File.Exists(Path.Combine(target, "kept.txt")));
            Assert.False(File.Exists(Path.Combine(_folder, "escaped.txt")));
        }
    }
}
