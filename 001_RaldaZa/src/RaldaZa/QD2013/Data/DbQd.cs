/*
 * Gives typed access to a SQLite listing database: MyTable properties for catalogs, listings, work
 * contents, properties, the link tables ListingWorkContents and ListingProperties, and the Plus
 * row types. Helpers fetch rows tied to a listing, delete single rows by Id and count rows with a
 * given Id. The constructors only forward to MySqliteDb, and each helper works on one table, so
 * related rows are never changed together.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Dapper.Rainbow.Sqlite;
using RaldaZa.QD2013.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace RaldaZa.QD2013.Data
{
    public class DbQd : MySqliteDb<DbQd>
    {

        public DbQd()
        {


        }
        public DbQd(string conStr)
            : base(conStr)
        {
        }

        public DbQd(String file, string pwd)
            : base(file, pwd)
        {
        }

        public MyTable<Catalog> Catalog { get; set; }

        public MyTable<Listing> Listing { get; set; }
        public MyTable<WorkContents> WorkContents { get; set; }
        public MyTable<Properties> Properties { get; set; }


        public MyTable<ListingWorkContents> ListingWorkContents { get; set; }
        public MyTable<ListingProperties> ListingProperties { get; set; }

        public MyTable<WorkContentsPlus> WorkContentsPlus { get; set; }
        public MyTable<PropertiesPlus> PropertiesPlus { get; set; }

        #region 自定义访问方法
        /// <summary>
        /// 通过定额编码查询清单记录
        /// </summary>
        /// <param name="bmCode"></param>
        /// <returns></returns>
        public IEnumerable<Listing> SelectListingByCode(String bmCode)
        {
            var rmu = Listing.Select(s => s.Code == bmCode);
            return rmu.AsEnumerable();
        }

        public IEnumerable<WorkContentsPlus> GetWorkContentsByListingId(string listingId)
        {
            // WorkContentsPlus rows carry ListingId directly, so a listing's work contents come
            // back in one query without going through the link table.
            var rmu = WorkContentsPlus.Select(s => s.ListingId == listingId);

            return rmu.AsEnumerable();

        }

        public IEnumerable<PropertiesPlus> GetPropertiesByListingId(string listingId)
        {

            var rmu = PropertiesPlus.Select(s => s.ListingId == listingId);
            return rmu.AsEnumerable();
        }

        public IEnumerable<ListingWorkContents> GetWorkContentIdByListingId(string listingId)
        {
            // The link tables keep the listing id in a column named Listing, not ListingId, and
            // the result holds link rows, not the WorkContents rows themselves.
            var rmu = ListingWorkContents.Select(s => s.Listing == listingId);
            return rmu.AsEnumerable();

        }
        public IEnumerable<ListingProperties> GetPropertieIdByListingId(string listingId)
        {
            var rmu = ListingProperties.Select(s => s.Listing == listingId);
            return rmu.AsEnumerable();
        }

        #endregion

        #region 自定义删除方法
        public void DeleteListings(int id)
        {
            // Only the Listing row goes; its link rows stay unless each is removed by its own Id
            // through DeleteListingWorkContents and DeleteListingProperties.
            Listing.Delete(s => s.Id == id);
        }
        public void DeleteListingWorkContents(int id)
        {
            ListingWorkContents.Delete(s => s.Id == id);

        }
        public void DeleteListingProperties(int id)
        {
            ListingProperties.Delete(s => s.Id == id);
        }
        public void DeleteWorkContents(int id)
        {
            WorkContents.Delete(s => s.Id == id);

        }
        public void DeleteProperties(int id)
        {
            Properties.Delete(s => s.Id == id);
        }

        #endregion


        #region 自定义查询方法

        public int SelectPropertiesIdCount(int id)
        {
            // Counts the Properties rows whose Id equals id, so 0 means no such row exists;
            // SelectWorkContentsIdCount does the same for WorkContents.
            var rmu = Properties.Select(s => s.Id == id).AsEnumerable().Count();
            return rmu;
        }

        public int SelectWorkContentsIdCount(int id)
        {
            var rmu = WorkContents.Select(s => s.Id == id).AsEnumerable().Count();
            return rmu;

        }

        #endregion



    }
}
