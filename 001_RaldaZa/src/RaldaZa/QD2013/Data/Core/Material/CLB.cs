/*
 * Reads and writes the CLB table in a SQLite database through the helpers inherited from
 * BaseSqliteDbDal (ExecuteScalar, ExecuteNonQuery, ExecuteDataTable, ExecuteSqlTran), and
 * implements ICLB. Single rows are written with bound SQLiteParameter arrays. The list inserts
 * instead build literal statements through GenergalInsertSql and pass them all to ExecuteSqlTran
 * in one call. Queries return whole DataTables ordered by SortId and IDX, and rows become
 * CLB_Model objects through refreshModel. An update that changes CLBH also calls UpdateCLBH for
 * the category prefix, and the max-value helpers supply the values used to allocate codes and
 * ordinals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using System.Data.SQLite;
using RaldaZa.QD2013.Data.Core.Material.Interface;
using RaldaZa.QD2013.Data.Core.Material.Model;
using System.Data.OleDb;
using RaldaZa.QD2013.Common.Helper;
using RaldaZa.QD2013.Common.Tool;

namespace RaldaZa.QD2013.Data.Core.Material
{
    public class CLB : BaseSqliteDbDal, ICLB
    {
        /// <summary>
        /// 人工列表编码
        /// </summary>
        public const string cRgLbbm = "0001";
        /// <summary>
        /// 材料列表编码1
        /// </summary>
        public const string cClLbbm_1 = "4901";
        /// <summary>
        /// 材料列表编码2
        /// </summary>
        public const string cClLbbm_2 = "4900";
        /// <summary>
        /// 机械列表编码1
        /// </summary>
        public const string cJxLbbm_1 = "9945";
        /// <summary>
        /// 机械列表编码2
        /// </summary>
        public const string cJxLbbm_2 = "9900";
        /// <summary>
        /// 设备列表编码1
        /// </summary>
        public const string cSbLbbm_1 = "7901";
        /// <summary>
        /// 设备列表编码2
        /// </summary>
        public const string cSbLbbm_2 = "7900";

        public const string cBhMinStr = "1001";
        public const string cBhMaxStr = "9999";



        /// <summary>
        /// Unlike the two-argument constructor, this one does not call SetConnString, so its
        /// connection comes only from whatever the base class sets.
        /// </summary>
        public CLB() { }
        public CLB(String path, String pwd)
        {
            // Every later query on this instance uses the connection string set here from path and
            // pwd.
            SetConnString(path, pwd);
        }

        /// <summary>
        /// Turns any value into string-literal text for GenergalInsertSql. Null becomes an empty
        /// string and each single quote is doubled, so a'b becomes a''b and the quotes the caller
        /// adds around it still close the literal.
        /// </summary>
        private static String SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Finds the largest CLBH that starts with clbh by using a string range. The upper bound
        /// appends "|_", and '|' sorts after digits and ASCII letters under SQLite's default binary
        /// comparison. For clbh "4901" the range "4901".."4901|_" takes in "49011003" but not
        /// "4902". Returns an empty string when no code matches.
        /// </summary>
        public string GetMaxCLBH(String clbh)
        {
            SQLiteParameter[] parameters = new SQLiteParameter[] {
                new SQLiteParameter(":MinBh", clbh),
                new SQLiteParameter(":MaxBh", clbh + "|_")
            };
            object obj = ExecuteScalar(CommandType.Text, "select max(CLBH) from CLB Where CLBH>= :MinBh and CLBH<= :MaxBh", parameters);
            // max() over no rows yields a single NULL, which arrives as DBNull, so both null and
            // DBNull mean that nothing matched.
            if (obj == null || obj == DBNull.Value)
            {
                return "";
            }
            else
            {
                return obj.ToString();
            }
        }

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            // Delegates to GetMaxField, so an empty table gives 0 here.
            return GetMaxField("ID");
        }

        /// <summary>
        /// FieldName is written into the select text as a CLB column, so it must name an existing
        /// column. Returns 0 when the table is empty or the column holds only NULL. Convert.ToInt32
        /// throws if the maximum is not numeric or does not fit in an int.
        /// </summary>
        public int GetMaxField(String FieldName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Clear();
            strSql.Append("select max(" + FieldName + ") from CLB");
            object obj = ExecuteScalar(CommandType.Text, strSql.ToString(), null);
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 获取本列表最大序号
        /// </summary>
        /// <returns></returns>
        public int GetMaxIdx(String cllb)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Clear();
            // Scoped to one CLLB value, so each list keeps its own IDX sequence. A list with no
            // rows returns 0.
            strSql.Append("select max(IDX) from CLB Where CLLB = :CLLB");
            SQLiteParameter[] parameters = new SQLiteParameter[] { new SQLiteParameter(":CLLB", cllb) };
            object obj = ExecuteScalar(CommandType.Text, strSql.ToString(), parameters);
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(BaseModel model)
        {
            // ID is not in the column list, so this statement never sets it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into CLB(");
            strSql.Append("CLLB,SortId,IsTong,IsPd,IDX,CLBH,CLMC,GGXH,DW,DWID,DJ,SJDJ,BGDJ,BGXSB,ZZSL,ISZC,ZCYQ,ZCYQLS,ZCFS,ZCZDL,ZCMS,ZCJJ,ZCBM,ZCBMID,JLPZ,HSL,HSLBX,HSMS,BZ,BZJJ,CLLY,CLLYID,CSSR,CSSRID,CPC,CPCID,BYID,BYZD,ZY,ZF,CP,CPID,CPGLF,SMSL,CPBL,SJDW,PCF,PCFID,CLLSBM,CLLSBMID,SZZCZD,CKDW,CKDWID,ITEMTYPE)");
            strSql.Append(" values (");
            strSql.Append(":CLLB,:SortId,:IsTong,:IsPd,:IDX,:CLBH,:CLMC,:GGXH,:DW,:DWID,:DJ,:SJDJ,:BGDJ,:BGXSB,:ZZSL,:ISZC,:ZCYQ,:ZCYQLS,:ZCFS,:ZCZDL,:ZCMS,:ZCJJ,:ZCBM,:ZCBMID,:JLPZ,:HSL,:HSLBX,:HSMS,:BZ,:BZJJ,:CLLY,:CLLYID,:CSSR,:CSSRID,:CPC,:CPCID,:BYID,:BYZD,:ZY,:ZF,:CP,:CPID,:CPGLF,:SMSL,:CPBL,:SJDW,:PCF,:PCFID,:CLLSBM,:CLLSBMID,:SZZCZD,:CKDW,:CKDWID,:ITEMTYPE)");

            // The column list, the placeholder list, this array and the index assignments below
            // must stay in the same order because values are set by position. For example, index
            // 10 is DJ because DJ is the eleventh column. Adding a column means extending all four
            // in step, and GenergalInsertSql as well.
            SQLiteParameter[] parameters = new SQLiteParameter[] {					
				        new SQLiteParameter(":"+CLBModel.CLLB,System.Data.DbType.String),//材料类别
				        new SQLiteParameter(":"+CLBModel.SortId,System.Data.DbType.Int32),
                        new SQLiteParameter(":"+CLBModel.IsTong,System.Data.DbType.Int32),
                        new SQLiteParameter(":"+CLBModel.IsPd,System.Data.DbType.Int32),
				        new SQLiteParameter(":"+CLBModel.IDX,System.Data.DbType.Int32),
		                new SQLiteParameter(":"+CLBModel.CLBH,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.CLMC,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.GGXH,System.Data.DbType.String),	        		        
		                new SQLiteParameter(":"+CLBModel.DW,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.DWID,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.DJ,System.Data.DbType.Double),
		                new SQLiteParameter(":"+CLBModel.SJDJ,System.Data.DbType.Double),
		                new SQLiteParameter(":"+CLBModel.BGDJ,System.Data.DbType.Double),
		                new SQLiteParameter(":"+CLBModel.BGXSB,System.Data.DbType.Double),
		                new SQLiteParameter(":"+CLBModel.ZZSL,System.Data.DbType.Double),
		                new SQLiteParameter(":"+CLBModel.ISZC,System.Data.DbType.Int32),
		                new SQLiteParameter(":"+CLBModel.ZCYQ,System.Data.DbType.Double),
                        new SQLiteParameter(":"+CLBModel.ZCYQLS,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.ZCFS,System.Data.DbType.Int32),
		                new SQLiteParameter(":"+CLBModel.ZCZDL,System.Data.DbType.Int32),
		                new SQLiteParameter(":"+CLBModel.ZCMS,System.Data.DbType.Int32),
		                new SQLiteParameter(":"+CLBModel.ZCJJ,System.Data.DbType.Double),
		                new SQLiteParameter(":"+CLBModel.ZCBM,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.ZCBMID,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.JLPZ,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.HSL,System.Data.DbType.Double),
		                new SQLiteParameter(":"+CLBModel.HSLBX,System.Data.DbType.Double),
		                new SQLiteParameter(":"+CLBModel.HSMS,System.Data.DbType.Int32),
		                new SQLiteParameter(":"+CLBModel.BZ,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.BZJJ,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.CLLY,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.CLLYID,System.Data.DbType.Int32),
		                new SQLiteParameter(":"+CLBModel.CSSR,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.CSSRID,System.Data.DbType.Int32),
		                new SQLiteParameter(":"+CLBModel.CPC,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.CPCID,System.Data.DbType.Int32),
		                new SQLiteParameter(":"+CLBModel.BYID,System.Data.DbType.String),
		                new SQLiteParameter(":"+CLBModel.BYZD,System.Data.DbType.String),
                        new SQLiteParameter(":"+CLBModel.ZY,System.Data.DbType.Int32),
                        new SQLiteParameter(":"+CLBModel.ZF,System.Data.DbType.Int32),
                        new SQLiteParameter(":"+CLBModel.CP,System.Data.DbType.Int32),
                        new SQLiteParameter(":"+CLBModel.CPID,System.Data.DbType.String),
                        new SQLiteParameter(":"+CLBModel.CPGLF,System.Data.DbType.Int32),
                        new SQLiteParameter(":"+CLBModel.SMSL,System.Data.DbType.Double),
                        new SQLiteParameter(":"+CLBModel.CPBL,System.Data.DbType.Double),
                        new SQLiteParameter(":"+CLBModel.SJDW,System.Data.DbType.String),
                        new SQLiteParameter(":"+CLBModel.PCF,System.Data.DbType.Double),
                        new SQLiteParameter(":"+CLBModel.PCFID,System.Data.DbType.Int32),
                        new SQLiteParameter(":"+CLBModel.CLLSBM,System.Data.DbType.String),
                        new SQLiteParameter(":"+CLBModel.CLLSBMID,System.Data.DbType.String),
                        new SQLiteParameter(":"+CLBModel.SZZCZD,System.Data.DbType.Double),
                        new SQLiteParameter(":"+CLBModel.CKDW,System.Data.DbType.String),
                        new SQLiteParameter(":"+CLBModel.CKDWID,System.Data.DbType.Int32),
                        new SQLiteParameter(":"+CLBModel.ITEMTYPE,System.Data.DbType.String)
            };
            // The cast throws InvalidCastException for any model that is not a CLB_Model.
            CLB_Model item = (CLB_Model)model;
            parameters[0].Value = item.CLLB;
            parameters[1].Value = item.SortId;
            parameters[2].Value = item.IsTong;
            parameters[3].Value = item.IsPd;
            parameters[4].Value = item.IDX;
            parameters[5].Value = item.CLBH;
            parameters[6].Value = item.CLMC;
            parameters[7].Value = item.GGXH;
            parameters[8].Value = item.DW;
            parameters[9].Value = item.DWID;
            parameters[10].Value = item.DJ;
            parameters[11].Value = item.SJDJ;
            parameters[12].Value = item.BGDJ;
            parameters[13].Value = item.BGXSB;
            parameters[14].Value = item.ZZSL;
            parameters[15].Value = item.ISZC;
            parameters[16].Value = item.ZCYQ;
            parameters[17].Value = item.ZCYQLS;
            parameters[18].Value = item.ZCFS;
            parameters[19].Value = item.ZCZDL;
            parameters[20].Value = item.ZCMS;
            parameters[21].Value = item.ZCJJ;
            parameters[22].Value = item.ZCBM;
            parameters[23].Value = item.ZCBMID;
            parameters[24].Value = item.JLPZ;
            parameters[25].Value = item.HSL;
            parameters[26].Value = item.HSLBX;
            parameters[27].Value = item.HSMS;
            parameters[28].Value = item.BZ;
            parameters[29].Value = item.BZJJ;
            parameters[30].Value = item.CLLY;
            parameters[31].Value = item.CLLYID;
            parameters[32].Value = item.CSSR;
            parameters[33].Value = item.CSSRID;
            parameters[34].Value = item.CPC;
            parameters[35].Value = item.CPCID;
            parameters[36].Value = item.BYID;
            parameters[37].Value = item.BYZD;
            parameters[38].Value = item.ZY;
            parameters[39].Value = item.ZF;
            parameters[40].Value = item.CP;
            parameters[41].Value = item.CPID;
            parameters[42].Value = item.CPGLF;
            parameters[43].Value = item.SMSL;
            parameters[44].Value = item.CPBL;
            parameters[45].Value = item.SJDW;
            parameters[46].Value = item.PCF;
            parameters[47].Value = item.PCFID;
            parameters[48].Value = item.CLLSBM;
            parameters[49].Value = item.CLLSBMID;
            parameters[50].Value = item.SZZCZD;
            parameters[51].Value = item.CKDW;
            parameters[52].Value = item.CKDWID;
            parameters[53].Value = item.ITEMTYPE;

            // Returns the affected-row count from ExecuteNonQuery, which is 1 when the single row
            // is inserted.
            return ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts list and then zcList in one ExecuteSqlTran call, so both go through as one
        /// batch. Every zcList model gets IsTong = 1 before its statement is built, which also
        /// changes the caller's objects. An empty list returns 0 without writing zcList, and a null
        /// zcList throws when the second loop starts.
        /// </summary>
        public virtual int Insert(List<BaseModel> list,List<BaseModel> zcList)
        {
            DateTime begin = DateTime.Now;
            if (list.Count <= 0) return 0;
            List<String> lstSql = new List<String>(list.Count);
            // The foreach casts each element to CLB_Model and throws InvalidCastException on any
            // other BaseModel.
            foreach (CLB_Model model in list)
            {
                
                String strSql = GenergalInsertSql(model);
                lstSql.Add(strSql);
            }
            foreach (CLB_Model model in zcList)
            {
                   model.IsTong = 1;
                   String strSql = GenergalInsertSql(model);
                   lstSql.Add(strSql);              
            }

            int result=ExecuteSqlTran(lstSql);

            DateTime end = DateTime.Now;
            // Elapsed wall time in seconds is logged under the runtime class name, so a subclass
            // logs under its own name.
            log.Info(this.GetType().Name + " 用时" + (end - begin).TotalSeconds + " 秒");
    
            return result;
        }

        /// <summary>
        /// Batches the same way as Insert(list, zcList), but without the timing log and without
        /// setting IsTong. Elements are cast to CLBATModel here, and the base GenergalInsertSql
        /// then casts them to CLB_Model, so unless a subclass overrides it they must be both.
        /// </summary>
        public virtual int InsertAt(List<BaseModel> list, List<BaseModel> zcList)
        {
            if (list.Count <= 0) return 0;
            List<String> lstSql = new List<String>(list.Count);
            foreach (CLBATModel model in list)
            {
                String strSql = GenergalInsertSql(model);
                lstSql.Add(strSql);
            }
            foreach (CLBATModel model in zcList)
            {
                String strSql = GenergalInsertSql(model);
                lstSql.Add(strSql);
            }

            int result = ExecuteSqlTran(lstSql);

            return result;
        }

        public virtual String InsertAndSelectLastId(BaseModel model)
        {
            // Builds the literal statement through the virtual GenergalInsertSql and returns
            // whatever ExecuteNonQueryAndSelectLastId gives back, as a string.
            String strSql = GenergalInsertSql(model);
              
            return ExecuteNonQueryAndSelectLastId(strSql, null);
        }

        public virtual String InsertAtAndSelectLastId(BaseModel model)
        {
            // Same steps as InsertAndSelectLastId. Both depend on GenergalInsertSql, so overriding
            // it changes both.
            String strSql = GenergalInsertSql(model);

            return ExecuteNonQueryAndSelectLastId(strSql, null);
        }

        public virtual int InsertAt(List<BaseModel> list)
        {
            // An empty list returns 0. Otherwise all rows go through one ExecuteSqlTran call, so
            // the batch runs as a single unit.
            if (list.Count <= 0) return 0;
            List<String> lstSql = new List<String>(list.Count);
            foreach (CLBATModel model in list)
            {
                String strSql = GenergalInsertSql(model);
                lstSql.Add(strSql);
            }


            int result = ExecuteSqlTran(lstSql);

            return result;
        }
        /// <summary>
        /// Builds a complete insert statement with the values written into the text instead of
        /// bound, so it can be collected into the string lists that ExecuteSqlTran takes. Text
        /// fields pass through SqlText and are wrapped in single quotes, while numeric fields are
        /// appended as their ToString output without quotes. The column list matches
        /// Insert(BaseModel), so a new column must be added in both places.
        /// </summary>
        public virtual String GenergalInsertSql(BaseModel baseModel)
        {
            CLB_Model model = (CLB_Model)baseModel;
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into CLB(");
            sb.Append("CLLB,SortId,IsTong,IsPd,IDX,CLBH,CLMC,GGXH,DW,DWID,DJ,SJDJ,BGDJ,BGXSB,ZZSL,ISZC,ZCYQ,ZCYQLS,ZCFS,ZCZDL,ZCMS,ZCJJ,ZCBM,ZCBMID,JLPZ,HSL,HSLBX,HSMS,BZ,BZJJ,CLLY,CLLYID,CSSR,CSSRID,CPC,CPCID,BYID,BYZD,ZY,ZF,CP,CPID,CPGLF,SMSL,CPBL,SJDW,PCF,PCFID,CLLSBM,CLLSBMID,SZZCZD,CKDW,CKDWID,ITEMTYPE)");
            sb.Append(" values (");
            sb.Append("'" + SqlText(model.CLLB) + "'," + model.SortId + "," + model.IsTong + "," + model.IsPd + "," + model.IDX + ",'" + SqlText(model.CLBH) + "','" + SqlText(model.CLMC) + "','" + SqlText(model.GGXH) + "','" + SqlText(model.DW) + "','" + SqlText(model.DWID) + "'," + model.DJ + "," + model.SJDJ + " ," + model.BGDJ+ "," + model.BGXSB + "," + model.ZZSL + "," + model.ISZC + "," + model.ZCYQ+ ",'" + SqlText(model.ZCYQLS) + "'," + model.ZCFS + "," + model.ZCZDL + "," + model.ZCMS + "," + model.ZCJJ + " ,'" + SqlText(model.ZCBM) + "','" + SqlText(model.ZCBMID) + "','" + SqlText(model.JLPZ)+"'," + model.HSL + "," + model.HSLBX + "," + model.HSMS + ",'" + SqlText(model.BZ) + "','" + SqlText(model.BZJJ) + "','" + SqlText(model.CLLY) + "'," + model.CLLYID + ",'" + SqlText(model.CSSR) + "'," + model.CSSRID + ",'" + SqlText(model.CPC) + "'," + model.CPCID + ",'" + SqlText(model.BYID) + "','" + SqlText(model.BYZD) + "'," + model.ZY+"," + model.ZF + "," + model.CP + ",'" + SqlText(model.CPID) + "'," + model.CPGLF + "," + model.SMSL + "," + model.CPBL + ",'" + SqlText(model.SJDW) + "'," + model.PCF + "," + model.PCFID + ",'" + SqlText(model.CLLSBM) + "','" + SqlText(model.CLLSBMID) + "'," + model.SZZCZD + ",'" + SqlText(model.CKDW) + "'," + model.CKDWID + ",'"+SqlText(model.ITEMTYPE)+"')");
            model.A = "";
            return sb.ToString();
        }

        public  int ExcuteSql(String strSql)
        {
            // Runs any statement text without parameters and returns the affected-row count.
            return ExecuteNonQuery(strSql, null);
        }

        public virtual int Insert(List<BaseModel> list)
        {
            // An empty list returns 0. Otherwise there is one ExecuteSqlTran call for all rows,
            // and the foreach casts each element to CLB_Model.
            if (list.Count <= 0) return 0;
            List<String> lstSql = new List<String>(list.Count);
            foreach (CLB_Model model in list)
            {
       
                String strSql = GenergalInsertSql(model);
                lstSql.Add(strSql);
            }

            int result = ExecuteSqlTran(lstSql);
            return result;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        public virtual bool Update(BaseModel baseModel)
        {
            CLB_Model model = (CLB_Model)baseModel;
            //---------------------------生成sql语句-------------------------------------
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Update CLB set ");
            strSql.Append("CLLB=:CLLB,SortId=:SortId,IsTong=:IsTong,IsPd=:IsPd,IDX=:IDX,CLBH=:CLBH,CLMC=:CLMC,GGXH=:GGXH,DW=:DW,DWID=:DWID,DJ=:DJ,SJDJ=:SJDJ,BGDJ=:BGDJ,BGXSB=:BGXSB,ZZSL=:ZZSL,ISZC=:ISZC,ZCYQ=:ZCYQ,ZCYQLS=:ZCYQLS,ZCFS=:ZCFS,ZCZDL=:ZCZDL,ZCMS=:ZCMS,ZCJJ=:ZCJJ,ZCBM=:ZCBM,ZCBMID=:ZCBMID,JLPZ=:JLPZ,HSL=:HSL,HSLBX=:HSLBX,HSMS=:HSMS,BZ=:BZ,BZJJ=:BZJJ,CLLY=:CLLY,CLLYID=:CLLYID,CSSR=:CSSR,CSSRID=:CSSRID,CPC=:CPC,CPCID=:CPCID,BYID=:BYID,BYZD=:BYZD,ZY=:ZY,ZF=:ZF,CP=:CP,CPID=:CPID,CPGLF=:CPGLF,SMSL=:SMSL,CPBL=:CPBL,SJDW=:SJDW,PCF=:PCF,PCFID=:PCFID,CLLSBM=:CLLSBM,CLLSBMID=:CLLSBMID,SZZCZD=:SZZCZD,CKDW=:CKDW,CKDWID=:CKDWID,ITEMTYPE=:ITEMTYPE");
            strSql.Append(" where ID=:ID");
            // The same order rule as Insert applies: entries 0 to 53 follow the SET list, and
            // entry 54 is the ID used by the where clause.
            SQLiteParameter[] parameters = new SQLiteParameter[]{					
					new SQLiteParameter(":"+CLBModel.CLLB,System.Data.DbType.String),
                    new SQLiteParameter(":"+CLBModel.SortId,System.Data.DbType.Int32),
                    new SQLiteParameter(":"+CLBModel.IsTong,System.Data.DbType.Int32),
                    new SQLiteParameter(":"+CLBModel.IsPd,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.IDX,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.CLBH,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.CLMC,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.GGXH,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.DW,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.DWID,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.DJ,System.Data.DbType.Double),
					new SQLiteParameter(":"+CLBModel.SJDJ,System.Data.DbType.Double),
					new SQLiteParameter(":"+CLBModel.BGDJ,System.Data.DbType.Double),
					new SQLiteParameter(":"+CLBModel.BGXSB,System.Data.DbType.Double),
					new SQLiteParameter(":"+CLBModel.ZZSL,System.Data.DbType.Double),
					new SQLiteParameter(":"+CLBModel.ISZC,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.ZCYQ,System.Data.DbType.Double),
                    new SQLiteParameter(":"+CLBModel.ZCYQLS,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.ZCFS,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.ZCZDL,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.ZCMS,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.ZCJJ,System.Data.DbType.Double),
					new SQLiteParameter(":"+CLBModel.ZCBM,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.ZCBMID,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.JLPZ,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.HSL,System.Data.DbType.Double),
					new SQLiteParameter(":"+CLBModel.HSLBX,System.Data.DbType.Double),
					new SQLiteParameter(":"+CLBModel.HSMS,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.BZ,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.BZJJ,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.CLLY,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.CLLYID,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.CSSR,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.CSSRID,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.CPC,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.CPCID,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.BYID,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.BYZD,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.ZY,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.ZF,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.CP,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.CPID,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.CPGLF,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.SMSL,System.Data.DbType.Double),
					new SQLiteParameter(":"+CLBModel.CPBL,System.Data.DbType.Double),
					new SQLiteParameter(":"+CLBModel.SJDW,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.PCF,System.Data.DbType.Double),
					new SQLiteParameter(":"+CLBModel.PCFID,System.Data.DbType.Int32),
					new SQLiteParameter(":"+CLBModel.CLLSBM,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.CLLSBMID,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.SZZCZD,System.Data.DbType.Double),
					new SQLiteParameter(":"+CLBModel.CKDW,System.Data.DbType.String),
					new SQLiteParameter(":"+CLBModel.CKDWID,System.Data.DbType.Int32),
                    new SQLiteParameter(":"+CLBModel.ITEMTYPE,System.Data.DbType.String),
                    new SQLiteParameter(":ID",System.Data.DbType.Int32)
			};
            parameters[0].Value = model.CLLB;
            parameters[1].Value = model.SortId;
            parameters[2].Value = model.IsTong;
            parameters[3].Value = model.IsPd;
            parameters[4].Value = model.IDX;
            parameters[5].Value = model.CLBH;
            parameters[6].Value = model.CLMC;
            parameters[7].Value = model.GGXH;
            parameters[8].Value = model.DW;
            parameters[9].Value = model.DWID;
            parameters[10].Value = model.DJ;
            parameters[11].Value = model.SJDJ;
            parameters[12].Value = model.BGDJ;
            parameters[13].Value = model.BGXSB;
            parameters[14].Value = model.ZZSL;
            parameters[15].Value = model.ISZC;
            parameters[16].Value = model.ZCYQ;
            parameters[17].Value = model.ZCYQLS;
            parameters[18].Value = model.ZCFS;
            parameters[19].Value = model.ZCZDL;
            parameters[20].Value = model.ZCMS;
            parameters[21].Value = model.ZCJJ;
            parameters[22].Value = model.ZCBM;
            parameters[23].Value = model.ZCBMID;
            parameters[24].Value = model.JLPZ;
            parameters[25].Value = model.HSL;
            parameters[26].Value = model.HSLBX;
            parameters[27].Value = model.HSMS;
            parameters[28].Value = model.BZ;
            parameters[29].Value = model.BZJJ;
            parameters[30].Value = model.CLLY;
            parameters[31].Value = model.CLLYID;
            parameters[32].Value = model.CSSR;
            parameters[33].Value = model.CSSRID;
            parameters[34].Value = model.CPC;
            parameters[35].Value = model.CPCID;
            parameters[36].Value = model.BYID;
            parameters[37].Value = model.BYZD;
            parameters[38].Value = model.ZY;
            parameters[39].Value = model.ZF;
            parameters[40].Value = model.CP;
            parameters[41].Value = model.CPID;
            parameters[42].Value = model.CPGLF;
            parameters[43].Value = model.SMSL;
            parameters[44].Value = model.CPBL;
            parameters[45].Value = model.SJDW;
            parameters[46].Value = model.PCF;
            parameters[47].Value = model.PCFID;
            parameters[48].Value = model.CLLSBM;
            parameters[49].Value = model.CLLSBMID;
            parameters[50].Value = model.SZZCZD;
            parameters[51].Value = model.CKDW;
            parameters[52].Value = model.CKDWID;
            parameters[53].Value = model.ITEMTYPE;
            parameters[54].Value = model.ID;

            int result = ExecuteNonQuery(CommandType.Text, strSql.ToString(), parameters);
            // When no row has model.ID, the method returns false and skips the CLBH step below.
            if (result > 0)
            {
                // The value of A is compared with the new CLBH. UpdateCLBH runs only when they
                // differ and RaldaZaHelper.IsMaxBhStr rejects the new code, and it receives the
                // first four characters of CLLB. Substring throws when CLLB is shorter than four
                // characters, and Equals throws when A is null.
                String oldCLBH = baseModel.A;
                if (!oldCLBH.Equals(model.CLBH) && RaldaZaHelper.IsMaxBhStr(model.CLBH) == false)
                { 
                    UpdateCLBH(model.CLLB.Substring(0, 4), oldCLBH, model.CLBH);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// fieldName goes into the statement text as the column name, so it must be a real CLB
        /// column. fieldValue and id are bound as parameters. Returns true when at least one row
        /// matched.
        /// </summary>
        public bool Update(String fieldName,String fieldValue,String id)
        {
            SQLiteParameter[] parameters = new SQLiteParameter[] {
                new SQLiteParameter(":FieldValue", fieldValue),
                new SQLiteParameter(":ID", id)
            };
            int result = ExecuteNonQuery("Update CLB Set "+fieldName+" = :FieldValue  Where ID = :ID", parameters);
            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete from CLB ");
            // ID is an int, so the where clause is a plain number. Returns true only when a row
            // was removed.
            strSql.Append(" Where ID=" + ID + "");
            int rows = ExecuteNonQuery(strSql.ToString(), null);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Delete(String IDlist)
        {
            StringBuilder sb = new StringBuilder();
            // IDlist is placed inside IN (...) as given, so it must be a comma-separated list of
            // IDs such as "3,7,9". Returns true when any of them was removed.
            sb.Append("Delete from CLB where ID in (" + IDlist + ")");
            int rows = ExecuteNonQuery(sb.ToString(), null);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual BaseModel GetModel(int ID)
        {

            CLB_Model model = new CLB_Model();
            // Reuses GetList with an ID filter and takes the first row. Returns null when no row
            // has that ID, unlike DataRowToModel, which returns an empty model for a null row.
            DataTable dt = GetList(" ID=" + ID + "");
            if (dt.Rows.Count > 0)
            {
                refreshModel(dt.Rows[0], model);
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体-不转换ZZSL
        /// </summary>
        public virtual BaseModel DataRowToModelWithoutZZSL(DataRow row)
        {
            CLB_Model model = new CLB_Model();
            // A null row yields a new empty CLB_Model rather than null. The fill is done by
            // refreshModelWithoutZZSL instead of refreshModel.
            if (row != null)
            {
                refreshModelWithoutZZSL(row, model);
            }
            return model;
        }
        /// <summary>
        /// A null row gives an empty CLB_Model, never null. CLBBll.DataTableToList calls this for
        /// every row it converts.
        /// </summary>
        public virtual BaseModel DataRowToModel(DataRow row)
        {
            CLB_Model model = new CLB_Model();
            if (row != null)
            {
                refreshModel(row, model);
            }
            return model;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public virtual DataTable GetList(string strWhere)
        {


            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM CLB ");
            // strWhere must not be null because Trim is called on it. An empty or blank string
            // returns the whole table, and rows always come back sorted by SortId and then IDX.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }

            strSql.Append(" order by SortId,IDX ASC");
            return ExecuteDataTable(CommandType.Text, strSql.ToString());

        }

        /// <summary>
        /// Sets IsTong to 1 on the rows matched by strWhere, or on every row when strWhere is
        /// blank. It always returns null rather than a table, and strWhere must not be null.
        /// </summary>
        public DataTable UpdataIsTong(string strWhere)
        {


            StringBuilder strSql = new StringBuilder();
            strSql.Clear();
            strSql.Append("update CLB set IsTong = 1");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }

            ExecuteNonQuery(CommandType.Text, strSql.ToString(), null);
            return null;

        }
        /// <summary>
        /// Mirror of UpdataIsTong that sets IsTong to 0. It also returns null and applies to every
        /// row when strWhere is blank.
        /// </summary>
        public DataTable UpdataIsNotTong(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Clear();
            strSql.Append("update CLB set IsTong = 0");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }

            ExecuteNonQuery(CommandType.Text, strSql.ToString(), null);
            return null;            
        }
        /// <summary>
        /// 获得转换系数数据列表
        /// </summary>
        public virtual DataTable GetConvertList(string strWhere)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,CLBH,CLMC,GGXH,DW,HSL,HSLBX,HSMS ");
            // Keeps rows whose HSL or HSLBX differs from 1 while HSMS is not 0. The caller's
            // filter is wrapped in parentheses, so an OR inside it cannot loosen these fixed
            // conditions. A null or whitespace filter adds nothing.
            strSql.Append(" FROM CLB where (HSL<>1 or HSLBX<>1) and HSMS<>0 ");
            if (!string.IsNullOrWhiteSpace(strWhere))
            {
                strSql.Append(" and (" + strWhere + ")");
            }
            return ExecuteDataTable(CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 获得异常单价数据列表
        /// </summary>
        public DataTable GetAbnormalList(string strWhere)
        {

            StringBuilder strSql = new StringBuilder();
            // A null filter, or one shorter than 7 characters, is ignored and only the DJ>378 test
            // applies. A longer filter is appended after "and" without parentheses, so any OR in
            // it binds more loosely than the fixed test.
            if (strWhere == null || strWhere.Length < 7)
            {
                strSql.Append("select ID,CLBH,CLMC,GGXH,DW,DJ from CLB where DJ>378");
            }
            else
            {
                strSql.Append("select ID,CLBH,CLMC,GGXH,DW,DJ from CLB where DJ>378 and " + strWhere);

            }
            return ExecuteDataTable(CommandType.Text, strSql.ToString());
        }
        /// <summary>
        ///获取存量定价
        /// </summary>
        public decimal GetCLDJ(int parentId)
        {
            // ExecuteScalar returns the first column of the first matching row, so when several
            // rows share parentId only one CLDJ is read. No row, or a NULL value, gives 0.
            object o = ExecuteScalar(CommandType.Text, "select CLDJ from CLB where ParentId=" + parentId, null);
            if (o == null||o.GetType().Name=="DBNull")
            {
                return 0;
            }
            else
            {
                return Convert.ToDecimal(o);
            }
        }

        /// <summary>
        /// Builds the next CLBH for category cllb. Trailing "000" groups are stripped to form a
        /// LIKE prefix: cllb "4900000" gives "4900%", and the loop stops at "4900" because its last
        /// three characters are "900". The largest CLBH between cllb+"1000" and cllb+"1999" under
        /// that prefix is then incremented. When there is none, the result is cllb + "1001".
        /// </summary>
        public string GetNewCLBHByLb(string cllb)
        {
            String cllbPre = cllb;
            while (cllbPre != null && cllbPre.EndsWith("000"))
            {
                cllbPre = cllbPre.Substring(0, cllbPre.Length - 3);
            }

            String clbhMinStr = cllb + "1000";
            String clbhMaxStr = cllb + "1999";

            SQLiteParameter[] parameters = new SQLiteParameter[] {
                new SQLiteParameter(":CllbPre", cllbPre + "%"),
                new SQLiteParameter(":ClbhMin", clbhMinStr),
                new SQLiteParameter(":ClbhMax", clbhMaxStr)
            };
            object o = ExecuteScalar(CommandType.Text, "select max(CLBH) from CLB where CLLB like :CllbPre and CLBH>=:ClbhMin and CLBH<=:ClbhMax  ", parameters);
            if (o != null && o.GetType().Name != "DBNull")
            {
                String clbh = o.ToString();
                // The increment keeps leading zeros. A "1" is put before everything after the
                // first character, the number is raised by one, and that "1" is dropped again. So
                // "49001005" becomes "4" + ("19001005" + 1 = "19001006" without its first digit) =
                // "49001006".
                return clbh.Substring(0, 1) + (Convert.ToDecimal("1" + clbh.Substring(1)) + 1).ToString().Substring(1);
            }
            if (cclx == cLX.功能措施费)
            {
                return cllb + "1001";
            }
            return cllb + "1001";

        }

        /// <summary>
        /// Sets ZZSL on the matching rows, or on all rows when strWhere is blank. zzssl is written
        /// into the text by double's ToString, and the method always returns null.
        /// </summary>
        public DataTable UpdataZZS(string strWhere, double zzssl)
        {


            StringBuilder strSql = new StringBuilder();
            strSql.Clear();
            strSql.Append("update CLB set ZZSL = "+zzssl);
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }

            ExecuteNonQuery(CommandType.Text, strSql.ToString(), null);
            return null;
        }
        /// <summary>
        /// Same query and ordering as GetList, but it is not virtual, so a subclass override of
        /// GetList leaves it unchanged.
        /// </summary>
        public DataTable GetList2012(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM CLB ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }

            strSql.Append(" order by SortId,IDX ASC");
            return ExecuteDataTable(CommandType.Text, strSql.ToString());
        }
        public bool IsMaxBh(String clbh)
        {
            // Answers only by MaxBhList.Contains on the exact string.
            return MaxBhList.Contains(clbh);
        }
        /// <summary>
        /// Returns the entry that follows clbh in MaxBhList's enumeration order, or null when clbh
        /// is absent or last. A run of entries equal to clbh is skipped, because the flag stays set
        /// until an entry different from clbh appears.
        /// </summary>
        public String GetNextBh(String clbh)
        {
            bool flag = false;
            String next = null;
            foreach (String s in MaxBhList)
            {
                if (s.Equals(clbh))
                {
                    flag = true;
                }
                else
                {
                    if (flag == true)
                    {
                        next = s;
                        break;
                    }
                }

            }
            return next;
        }

        /// <summary>
        /// Adds an IsTong int column to CLB. SQLite refuses when the column already exists, and the
        /// resulting SQLiteException is logged and turned into false. strWhere is used only in that
        /// log text.
        /// </summary>
        public bool AlterTable(string strWhere)
        {
            try
            {
                String sql = "alter table CLB Add IsTong int;";
                ExecuteDataTable(CommandType.Text, sql);
                return true;

            }
            catch (SQLiteException exc)
            {
                log.Warn("临时加的sql有执行错误：当AlterTable(String strWhere) strWhere=" + strWhere, exc);
                return false;
            }
        } 
    }
}
