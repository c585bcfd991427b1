-- 用户补充定额库: the catalogs, the rations, their contents and their main materials.
create table if not exists RationCatalog (ID integer, Idx integer, Name text, ParentID integer);
create table if not exists CustomRation (ID integer primary key, Idx integer, BH text, MC text, DW text, RGF numeric, CLF numeric, JXF numeric, DJ numeric, ZHJ numeric, PYM text, RCID integer, Workid integer, Descr text, dwxs integer, jbdw text, BZ text, LB text, GZNR text);
create table if not exists CustomRationContent (ID integer primary key, RatID integer, MatBH text, Idx integer, ZC text, HL numeric, ClMc text, ClGg text, ClDw text, ClDj numeric, ClLb text, CLINFOBH text, CLHJ numeric, PP text);
create table if not exists CustomRationContentZc (ID integer primary key, RatID integer, MatBH text, Idx integer, ZC text, HL numeric, ClMc text, ClGg text, ClDw text, ClDj numeric, ClLb text, CLINFOBH text, CLHJ numeric, PP text, ParentId integer);
