-- 用户补充清单库 (beside the listing library's own tables): the catalogs, the listings, their work contents and features.
create table if not exists CustomListingCatalog (ID integer primary key, Idx integer, Name text, Code text, ParentID integer, Notes text, SortID integer, Version integer, rcid integer, IsSimpleDj integer, IsInnerGj integer, IsMaterialCompensa integer, IsGcFb integer, IsFixedItem integer, gczybh text, Bm text, bzgcmc text, sczbm text, BxId integer);
create table if not exists CustomListing (ID integer primary key, idx integer, BH text, MC text, DW text, JSGZ text, PYM text, CatalogID integer, ZYID integer, Dq text, Notes text, BZ text);
create table if not exists CustomListingWorkContents (ID integer primary key, Number text, ListingID text, WorkType text, Content text, idx integer, Tzxm text, Tzms text);
create table if not exists CustomListingProperties (ID integer primary key, Number text, ListingID text, PropertiesID text, PropertiesName text, PropertiesValue text, Unit text, idx integer);
-- A new library holds one top catalog, so its first catalog and first listing can be added under it.
insert into CustomListingCatalog (ID, Idx, Name, ParentID, SortID) values (1, 1, '用户补充清单', -1, 1);
