/*
 * Runs a query against a SQLite database whose companion files sit beside it under names prefixed
 * with v; if any required companion is missing, null is returned. Before querying, each of four
 * companion files gets the main database attached as a on its own adapter connection. The query
 * itself runs on a read-only connection to the .vdb companion after the same ATTACH.
 * OpenFastReader returns a live reader, OpenFastDataTable a filled table, and the four GetAll
 * methods pass fixed queries to OpenFastReader.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace RaldaZa.QD2013.Data.Core
{
    public class JjFastDataReader
    {
        public IDataReader OpenFastReader(string dbPath, string sql)
        {
            string fileName = Path.GetFileName(dbPath);
            fileName = fileName.ToLower();
            // Derives the companion folder and prefix: for D:\work\Proj.DB the lowered name is
            // proj.db, vdbPath is D:\work\v, and the main companion becomes D:\work\vproj.vdb;
            // lowering first lets an upper-case .DB match the Replace calls below.
            string vdbPath = dbPath.Substring(0, dbPath.Length - fileName.Length) + "v";
            // Replace swaps every .db in the name, and a name without .db leaves all companion
            // names equal to the main file name.
            string vdbFileName = fileName.Replace(".db", ".vdb");
            string vdbUser = fileName.Replace(".db", ".usdb");
            string vdbMat = fileName.Replace(".db", ".msdb");
            string vdbChildren = fileName.Replace(".db", ".csdb");
            string vdbCompose = fileName.Replace(".db", ".vcdb");
            // Any missing companion short-circuits to null, so callers of this method and of the
            // GetAll methods must check for null before reading.
            if (!File.Exists(vdbPath + vdbFileName) 
                || !File.Exists(vdbPath + vdbUser)
                || !File.Exists(vdbPath + vdbChildren)
                || !File.Exists(vdbPath + vdbMat)
                || !File.Exists(vdbPath + vdbCompose)
                )
            {
                return null;
            }
            else
            {
                // Doubling single quotes keeps a path containing a quote, such as it's.db, inside
                // the SQL string literal.
                string t = "ATTACH DATABASE '" + dbPath.Replace("'", "''") + "' AS 'a' ";
                SQLiteDataAdapter db = new SQLiteDataAdapter(t, "Data Source=" + vdbPath + vdbChildren);
                DataTable dataTable = new DataTable();
                db.Fill(dataTable);

                t = "ATTACH DATABASE '" + dbPath.Replace("'", "''") + "' AS 'a' ";
                db = new SQLiteDataAdapter(t, "Data Source=" + vdbPath + vdbUser);
                dataTable = new DataTable();
                db.Fill(dataTable);

                t = "ATTACH DATABASE '" + dbPath.Replace("'", "''") + "' AS 'a' ";
                db = new SQLiteDataAdapter(t, "Data Source=" + vdbPath + vdbMat);
                dataTable = new DataTable();
                db.Fill(dataTable);

                t = "ATTACH DATABASE '" + dbPath.Replace("'", "''") + "' AS 'a' ";
                db = new SQLiteDataAdapter(t, "Data Source=" + vdbPath + vdbCompose);
                dataTable = new DataTable();
                db.Fill(dataTable);

                string connectionstring = @"Data Source=" + vdbPath + vdbFileName + ";Read Only=True";
                SQLiteConnection connection = new SQLiteConnection(connectionstring);
                connection.Open();
                // t still holds the ATTACH text, so the main database is attached to this
                // connection as well and the query can reach its tables under the alias a.
                new SQLiteCommand(t, connection).ExecuteNonQuery();
                SQLiteCommand cmd = new SQLiteCommand(sql, connection);
                // CloseConnection ties the connection to the reader: disposing the returned reader
                // closes it, and the caller must do so because nothing else here keeps a reference
                // to the connection.
                SQLiteDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                return reader;
            }
        }

        public DataTable OpenFastDataTable(string dbPath, string sql)
        {
            string fileName = Path.GetFileName(dbPath);
            fileName = fileName.ToLower();
            string vdbPath = dbPath.Substring(0, dbPath.Length - fileName.Length) + "v";
            string vdbFileName = fileName.Replace(".db", ".vdb");
            string vdbUser = fileName.Replace(".db", ".usdb");
            string vdbMat = fileName.Replace(".db", ".msdb");
            string vdbChildren = fileName.Replace(".db", ".csdb");
            string vdbCompose = fileName.Replace(".db", ".ccdb");
            if (!File.Exists(vdbPath + vdbFileName)
                || !File.Exists(vdbPath + vdbUser)
                || !File.Exists(vdbPath + vdbChildren)
                || !File.Exists(vdbPath + vdbMat)
                || !File.Exists(vdbPath + vdbCompose)
                )
            {
                return null;
            }
            else
            {
                string t = "ATTACH DATABASE '" + dbPath.Replace("'", "''") + "' AS 'a' ";
                SQLiteDataAdapter db = new SQLiteDataAdapter(t, "Data Source=" + vdbPath + vdbChildren);
                DataTable dataTable = new DataTable();
                db.Fill(dataTable);

                t = "ATTACH DATABASE '" + dbPath.Replace("'", "''") + "' AS 'a' ";
                db = new SQLiteDataAdapter(t, "Data Source=" + vdbPath + vdbUser);
                dataTable = new DataTable();
                db.Fill(dataTable);

                t = "ATTACH DATABASE '" + dbPath.Replace("'", "''") + "' AS 'a' ";
                db = new SQLiteDataAdapter(t, "Data Source=" + vdbPath + vdbMat);
                dataTable = new DataTable();
                db.Fill(dataTable);

                t = "ATTACH DATABASE '" + dbPath.Replace("'", "''") + "' AS 'a' ";
                db = new SQLiteDataAdapter(t, "Data Source=" + vdbPath + vdbCompose);
                dataTable = new DataTable();
                db.Fill(dataTable);

                // The query runs on the main companion's connection, after the same ATTACH on it.
                SQLiteConnection connection = new SQLiteConnection("Data Source=" + vdbPath + vdbFileName + ";Read Only=True");
                connection.Open();
                new SQLiteCommand(t, connection).ExecuteNonQuery();
                db = new SQLiteDataAdapter(sql, connection);
                dataTable = new DataTable();
                db.Fill(dataTable);
                // The table is filled completely before Close, so the returned rows stay usable
                // with no open connection.
                connection.Close();
                return dataTable;
            }
        }

        public IDataReader GetAllMats(string dbPath)
        {
            // Rows come back ordered by CLBH then ID, so rows sharing a CLBH keep a stable ID
            // order.
            string sql = "SELECT * FROM bdj ORDER BY CLBH, ID";
            IDataReader reader = OpenFastReader(dbPath, sql);
            return reader;
        }

        public IDataReader GetAllHasChildMats(string dbPath)
        {
            // Keeps only bdj rows whose ID appears as a masterid in bdj2; for example, bdj ID 7 is
            // returned once even if three bdj2 rows point to it.
            string sql = "select * from bdj where ID in (select masterid From bdj2) ORDER BY CLBH, ID";
            IDataReader reader = OpenFastReader(dbPath, sql);
            return reader;
        }

        public IDataReader GetAllChildMats(string dbPath)
        {
            string sql = "select * from bdj2 ORDER BY ID";
            IDataReader reader = OpenFastReader(dbPath, sql);
            return reader;
        }

        public IDataReader GetAllMatCompose(string dbPath)
        {
            // Ordered by bdjid so that rows for the same bdjid arrive together.
            string sql = "select * from vm_bdjcc4 ORDER BY bdjid";
            IDataReader reader = OpenFastReader(dbPath, sql);
            return reader;
        }

    }
}
