-- 用户补充材料库: the material classes and the materials with their parts.
create table if not exists CLLB (ID integer, LBMC text, CLLB1 text, LBBM text, ParentID integer, Sort integer);
create table if not exists CustomCLB (ID integer, CLDLBID integer, CLLBID integer, Sort integer, CLBH text, CLINFOBH text, CLMC text, CLDW text, CLGG text, PP text, CLDJ numeric, LBMC text, CLLB text, PYM text, RegDate text, ModDate text, IsDel text, BZ text);
create table if not exists CustomCLZC (ID integer, ParentID integer, HL numeric, Sort integer, CLBH text, CLMC text, CLGG text, CLDW text, CLDJ numeric, CLHJ numeric, CLLB text, PP text, CLSL numeric, CLINFOBH text, BZ text);
