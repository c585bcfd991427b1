/// <summary>
/// 锁定材料库类
/// </summary>

namespace RaldaZa.QD2013.DataCenter.DataCache
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RaldaZa.QD2013.Model;
    using RaldaZa.QD2013.Common.Utility;

    /// <summary>
    /// Wraps one material library. LoadLib fills MatItems from the library's gclclk table, GetMat
    /// looks rows up by code, and GetMatNew merges a cached row with the values carried by an
    /// incoming item. Only one library is held at a time, and loading another path clears the
    /// previous rows.
    /// </summary>
    public class ClkCache
    {
        private string libPath;
        private string libName;


        /// <summary>
        /// 当前clk库的完整路径
        /// </summary>
        public string LibPath
        {
            get { return this.libPath; }
            private set { this.libPath = value; }
        }

        /// <summary>
        /// clk库的简称
        /// </summary>
        public string LibName
        {
            get { return this.libName; }
            set { this.libName = value; }
        }

        /// <summary>
        /// Every lookup, insert and listing goes through this cache; LoadLib either replaces it
        /// with a new empty instance or clears and refills it.
        /// </summary>
        private ClListCache MatItems;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ClkCache()
        {
            this.MatItems = new ClListCache();
        }
        #endregion

        #region 公共方法
        #region 获取材料列表
        /// <summary>
        /// 获取材料列表
        /// </summary>
        public List<JjMaterialData> GetMatItems()
        {
            return this.MatItems.GetAllCaches();
        }
        #endregion

        #region 碰到标材结尾的材料返回true
        /// <summary>
        /// 碰到标材结尾的材料返回true
        /// </summary>
        /// <param name="bh"></param>
        /// <returns></returns>
        public bool IsBcpMat(string bh)
        {
            // bh must not be null. Trimming first lets padded codes match, so " 0101H " returns
            // true. The full-width and half-width bracket forms of the suffix are both tested, and
            // the letter is tested in both cases.
            bh = bh.Trim();
            if (bh.EndsWith("H") || bh.EndsWith("h") || bh.EndsWith("（标）") || bh.EndsWith("(标)"))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 按编号取得材料
        /// <summary>
        /// 按编号取得材料
        /// </summary>
        /// <param name="bh">材料编号</param>
        /// <returns>材料对象</returns>
        public IMaterialData GetMat(string bh)
        {
            // For a code that is not cached, the inner cache returns a new placeholder carrying
            // the code, an empty name and zero amounts instead of null, so callers can read fields
            // without a null test.
            var result = this.MatItems.GetMat(bh);

            return result;
        }
        #endregion

        #region 读取原始材料三项数据
        /// <summary>
        /// 读取原始材料三项数据
        /// </summary>
        /// <param name="clInfo">材料信息</param>
        /// <returns>材料原始数据对象</returns>
        public IMaterialData GetMat(IBaseReadClInfo clInfo)
        {
            // Looks up by Bm.ToString() but fills Clbh from Bm.Content. The result takes code,
            // name, Dw, Sl and Bj from the item and only Qcf, Clf and Glf from the library; for an
            // unknown code those three come from the placeholder and are 0.
            var temp = this.GetMat(clInfo.Bm.ToString());
            IMaterialData resultInfo;
            if (temp.Bid == string.Empty)
            {
                resultInfo = new JjMaterialData { Clbh = clInfo.Bm.Content, Clmc = clInfo.Mc.Content, Dw = clInfo.Dw.Content, Sl = clInfo.Pv.ValueAsFloat, Bj = clInfo.Bj.ValueAsFloat };
            }
            else
            {
                resultInfo = new JjMaterialData { Clbh = clInfo.Bm.Content, Clmc = clInfo.Mc.Content, Dw = clInfo.Dw.Content, Sl = clInfo.Pv.ValueAsFloat, Bj = clInfo.Bj.ValueAsFloat };
            }

            resultInfo.Qcf = temp.Qcf;
            resultInfo.Clf = temp.Clf;
            resultInfo.Glf = temp.Glf;
            return resultInfo;
        }
        #endregion
        /// <summary>
        /// 读取原始材料三项数据
        /// </summary>
        /// <param name="clInfo">材料信息</param>
        /// <returns>材料原始数据对象</returns>
        public IMaterialData GetMatNew(IBaseReadClInfo clInfo)
        {
            // There are three paths. When the looked-up row has an empty Bid, the result is built
            // from the item alone. When the item has no Rgf, the result is either the cached row
            // or a copy of the item. Otherwise the cached row is merged with the item, and any
            // amount the item carries wins.
            var temp = this.GetMat(clInfo.Bm.ToString());

            if (temp.Bid == string.Empty)
            {
                // For codes containing any of these fixed substrings, every amount comes from the
                // item's Clf, Qcf, Glf and Pv, read through Text rather than Content, and Bj is
                // left at its default.
                if(clInfo.Bm.Content.Contains("12-1-") || clInfo.Bm.Content.Contains("12-164") || clInfo.Bm.Content.Contains("12-165") || clInfo.Bm.Content.Contains("12-166") || clInfo.Bm.Content.Contains("12-167") || clInfo.Bm.Content.Contains("17-1-") || clInfo.Bm.Content.Contains("17280"))
                {
                    var newMatData1 = new JjMaterialData();

                    newMatData1.Clbh = clInfo.Bm.Text;
                    newMatData1.Clmc = clInfo.Mc.Text;
                    newMatData1.Dw = clInfo.Dw.Text;
                    newMatData1.Clf = clInfo.Clf.ValueAsFloat;
                    newMatData1.Qcf = clInfo.Qcf.ValueAsFloat;
                    newMatData1.Glf = clInfo.Glf.ValueAsFloat;
                    newMatData1.Sl = clInfo.Pv.ValueAsFloat;
                    return newMatData1;

                }
                // Other rows without a Bid take name and amounts from the item's Content values.
                // Rgf and Jxf are added only when the item supplies them, and Clf, Qcf and Glf
                // stay unset.
                var materialData = new JjMaterialData { Clbh = clInfo.Bm.Content, Clmc = clInfo.Mc.Content, Dw = clInfo.Dw.Content, Sl = clInfo.Pv.ValueAsFloat, Bj = clInfo.Bj.ValueAsFloat };

                if (clInfo.Rgf != null)
                {
                    materialData.Rgf = clInfo.Rgf.ValueAsFloat;
                }
                if (clInfo.Jxf != null)
                {
                    materialData.Jxf = clInfo.Jxf.ValueAsFloat;
                }
                return materialData;
            }


            // For items without Rgf, a cached row with an empty Pg is returned as the cached
            // instance itself, not a copy, so a caller that changes it changes the cache for every
            // later lookup.
            if (clInfo.Rgf == null)
            {
                if ((temp as JjMaterialData).Pg.Length == 0)
                {
                    return temp;
                }
                // Otherwise a fresh row mirrors the item's own texts and amounts, and nothing from
                // the library is kept.
                var newMatData2 = new JjMaterialData();

                newMatData2.Clbh = clInfo.Bm.Text;
                newMatData2.Clmc = clInfo.Mc.Text;
                newMatData2.Dw = clInfo.Dw.Text;
                newMatData2.Clf = clInfo.Clf.ValueAsFloat;
                newMatData2.Qcf = clInfo.Qcf.ValueAsFloat;
                newMatData2.Glf = clInfo.Glf.ValueAsFloat;
                newMatData2.Bj = clInfo.Bj.ValueAsFloat;
                newMatData2.Sl = clInfo.Pv.ValueAsFloat;

                return newMatData2;

            }
            // A mismatch between the library code and the item code is only logged; the merged row
            // keeps the library's Clbh.
            if (temp.Clbh != clInfo.Bm.Content)
            {
                Logger.Error("精细编码代码处有误,标准编码为：" + temp.Clbh + "，但实际编码为：" + clInfo.Bm.Content);
            }
            JjMaterialData newMatData;
            // Without DetailData the library row is copied. The regex matches, case-insensitively,
            // a brace pair holding an identifier such as "{ab_1}". If the library name has no such
            // pair, the item's Mc text replaces it: "X" is replaced, while "X{ab}" is kept.
            if (temp.DetailData == null)
            {
                newMatData = new JjMaterialData  {Clbh = temp.Clbh, Clmc = temp.Clmc, Dw = temp.Dw, Clf = temp.Clf, Qcf = temp.Qcf, Glf = temp.Glf, Bj = temp.Bj, Rgf = temp.Rgf, Jxf = temp.Jxf};
                var reg = new System.Text.RegularExpressions.Regex(@"(?i)[{][a-z_][a-z\d_]*[}]"); //使用正则表达式包含判断

                if (!reg.IsMatch(temp.Clmc))
                {
                    newMatData.Clmc = clInfo.Mc.Text;
                }
            }
            else
            {
                // With DetailData, the name and the amounts are resolved by
                // QtDataElement.MixTempDataToElement against the detail data using the keys shown,
                // and the copy carries no DetailData.
                newMatData = new JjMaterialData
                {
                    Clbh = temp.Clbh,
                    Clmc = new QtDataElement().MixTempDataToElement(temp.DetailData, temp.Clmc, clInfo.Mc.Text).Text,
                    Dw = temp.Dw,
                    Clf = new QtDataElement().MixTempDataToElement(temp.DetailData, "{clfdy}").ValueAsFloat,
                    Qcf = new QtDataElement().MixTempDataToElement(temp.DetailData, "{qcfdy}").ValueAsFloat,
                    Glf = new QtDataElement().MixTempDataToElement(temp.DetailData, "{glfdy}").ValueAsFloat,
                    Bj = new QtDataElement().MixTempDataToElement(temp.DetailData, "{bjdy}").ValueAsFloat,
                    DetailData = null,
                };
            }
            // Sl always comes from the item, whichever branch built newMatData.
            newMatData.Sl = clInfo.Pv.ValueAsFloat;
            // Amounts the item supplies override the library's. Type2016 and Sflb are taken from
            // the library row here because neither constructor above copies them.
            if (temp is JjMaterialData)
            {
                var r = temp as JjMaterialData;
                if(clInfo.Rgf != null)  newMatData.Rgf = clInfo.Rgf.ValueAsFloat;
                if (clInfo.Qcf != null) newMatData.Qcf = clInfo.Qcf.ValueAsFloat;
                if (clInfo.Clf != null) newMatData.Clf = clInfo.Clf.ValueAsFloat;
                if (clInfo.Jxf != null) newMatData.Jxf = clInfo.Jxf.ValueAsFloat;
                if (clInfo.Glf != null) newMatData.Glf = clInfo.Glf.ValueAsFloat;
                newMatData.Type2016 = r.Type2016;
                newMatData.Sflb = r.Sflb;
            }
            // Set last, so the item's Bj replaces both the copied library Bj and any value
            // resolved from "{bjdy}".
            newMatData.Bj = clInfo.Bj.ValueAsFloat;
            return newMatData;
        }

        #region
        /// <summary>
        /// 插入材料
        /// </summary>
        /// <param name="material">材料信息</param>
        public void AddMat(IMaterialData material)
        {
            // An entry with the same Clbh is replaced rather than duplicated, and the stored copy
            // has Rgf, Jxf and Sl zeroed.
            this.MatItems.AddMat(material);
        }
        #endregion

        #region 按库文件的备案号查询
        /// <summary>
        /// 按库文件的备案号查询
        /// </summary>
        /// <param name="libPath">库文件的完整路径</param>
        public void LoadLib(string libPath)
        {
            // LibPath starts null, so on a fresh instance the first call skips this branch and
            // reads the database. This branch runs only once LibPath is the empty string; it then
            // records the path and starts an empty cache without reading anything.
            if (this.LibPath == string.Empty)
            {
                this.LibPath = libPath;
                this.MatItems = new ClListCache();
            }
            else if (this.LibPath == libPath)
            {
                // Asking again for the path already loaded keeps the current rows without touching
                // the database.
                return;
            }
            else
            {
                Logger.Info("load lib:" +libPath);
                this.LibPath = libPath;
                this.LibName = libPath.GetLibName();
                // The previous library's rows are dropped before reading, so rows from two
                // libraries never mix.
                this.MatItems.Clear();
                var db = new ClSQLite(libPath);
                // ReadCaches reads a column named sflb, so the field expression returned by
                // GetSflbFieldName must produce that name. Rows arrive ordered by id, and that
                // order decides which row is kept for a duplicated code.
                this.MatItems.ReadCaches(db.Builder.CreateReader("select bh,mc,dw,clf,qcf,glf,sbcymc,dljg,bcljg,"+new ClkBll().GetSflbFieldName(libPath)+" from gclclk order by id"));
                db.Close();
            }
        }
        #endregion
        #endregion
    }

    #region 材料列表缓存类
    /// <summary>
    /// Material rows keyed by code in the inherited cachesByName dictionary. Every lookup method
    /// here returns a placeholder rather than throwing for an unknown code.
    /// </summary>
    public class ClListCache : RaldaZa.Framework.Core.DB.DataReaderCache<JjMaterialData>
    {
        #region 初始化
        #region 构造函数
        /// <summary>
        /// 缓存材料类初始化
        /// </summary>
        public ClListCache()
        {
        }

        #region 覆盖的函数
        /// <summary>
        /// 覆盖ChenXi.Framework.Core.DB.DataReaderCache类的构造函数
        /// </summary>
        /// <param name="reader">通过数据库访问对象得到的数据集</param>
        public ClListCache(System.Data.IDataReader reader)
        {
            // Fills the cache straight from the reader and reads it to the end.
            this.ReadCaches(reader);
        }

        /// <summary>
        /// 读取数据库对象内容
        /// </summary>
        /// <param name="dataReader">覆盖无参构造函数调用这个函数将数据写入到原始材料库相应的步骤里面去</param>
        public override void ReadCaches(System.Data.IDataReader dataReader)
        {
            // The key is the raw bh text while Clbh is stored trimmed, so a row with bh "A1 " is
            // found only under "A1 ". For repeated codes the first row read is kept and later ones
            // are skipped.
            while (dataReader.Read())
            {
                string name = dataReader["bh"].ToString();
                if (this.cachesByName.ContainsKey(name))
                {
                    continue;
                }
                // Bj is read from bcljg and Type2016 from sbcymc; Rgf, Jxf and Sl start at 0.
                this.cachesByName.Add(name, new JjMaterialData
                {
                    Clbh =dataReader["bh"].ToString().Trim(),
                    Clmc =dataReader["mc"].ToString(),
                    Dw   =dataReader["dw"].ToString(),
                    Clf  =ValueTypeParser.StringToDouble(dataReader["clf"]),
                    Qcf  =ValueTypeParser.StringToDouble(dataReader["qcf"]),
                    Glf  =ValueTypeParser.StringToDouble(dataReader["glf"]),
                    Bj   =ValueTypeParser.StringToDouble(dataReader["bcljg"]),
                    Type2016=dataReader["sbcymc"].ToString(),
                    Dljg = ValueTypeParser.StringToDouble(dataReader["dljg"]),
                    Sflb = dataReader["sflb"].ToString().Trim(),
                    Rgf =0,
                    Jxf =0,
                    Sl =0
                });
            }

        }
        #endregion

        /// <summary>
        /// Stores a new JjMaterialData built from mat rather than mat itself, overwriting an
        /// existing code or adding a new one. Type2016 is not copied, and Rgf, Jxf and Sl are reset
        /// to 0.
        /// </summary>
        public void AddMat(IMaterialData mat)
        {
            if (this.cachesByName.ContainsKey(mat.Clbh))
            {
                this.cachesByName[mat.Clbh] = new JjMaterialData
                {
                    Clbh = mat.Clbh,
                    Clmc = mat.Clmc,
                    Dw = mat.Dw,
                    Clf = mat.Clf,
                    Qcf =mat.Qcf,
                    Glf =mat.Glf,
                    Bj =mat.Bj,
                    Rgf =0,
                    Jxf =0,
                    Sl = 0,
                    Dljg = mat.Dljg,
                    Sflb = mat.Sflb
                };
            }
            else
            {
                this.cachesByName.Add(mat.Clbh, new JjMaterialData
                    {
                        Clbh = mat.Clbh,
                        Clmc = mat.Clmc,
                        Dw = mat.Dw,
                        Clf = mat.Clf,
                        Qcf = mat.Qcf,
                        Glf = mat.Glf,
                        Bj = mat.Bj,
                        Rgf =0,
                        Jxf =0,
                        Sl =0,
                        Dljg = mat.Dljg,
                        Sflb=mat.Sflb
                    });
            }
        }
        #endregion
        #region 数据映射

        /// <summary>
        /// Maps header names to property names. Two headers lead to Zcf and two to Fcl, and any
        /// name not listed is returned unchanged.
        /// </summary>
        protected override string Field2PropName(string name)
        {
            switch (name)
            {
                case "FID": return "Fid";
                case "FSysPoolID": return "FSysPoolID";
                case "民交数量": return "Mjsl";
                case "联动关系名称": return "LdgxMc";
                case "联动选项": return "LdXz";
                case "编号": return "Clbh";
                case "名称": return "Clmc";
                case "单位": return "Dw";
                case "类别": return "SflbMc";
                case "单价": return "Dj";
                case "主材费":
                case "主材费比例": return "Zcf";
                case "主材费单价": return "Zcfcdj";
                case "辅材费": return "Fcf";
                case "辅助费":
                case "辅助费比例": return "Fcl";
                case "辅助费单价": return "Fzfdj";
                case "标材价": return "Bcj";
                case "铜价": return "Tj";
                case "计价项目名称": return "Jjmc";
                case "主子节类别": return "ZzjlLb";
                case "系统类别号": return "XtlbH";
                default: return name;
            }
        }
        #endregion
        /// <summary>
        /// Empties cachesByName and nothing else.
        /// </summary>
        public override void Clear()
        {
            this.cachesByName.Clear();
        }
        /// <summary>
        /// 查询材料
        /// </summary>
        /// <param name="clbm">材料编号</param>
        /// <returns>材料对象</returns>
        public IMaterialData GetMat(string clbm)
        {
            // The placeholder is not stored, so ExistMat stays false for the code and each miss
            // returns a fresh object.
            if (!this.cachesByName.ContainsKey(clbm))
            {
                return new JjMaterialData
                    {
                        Clbh = clbm,
                        Clmc = string.Empty,
                        Dw = string.Empty,
                        Clf = 0,
                        Qcf = 0,
                        Glf = 0,
                        Bj = 0,
                        Rgf = 0,
                        Jxf = 0,
                        Sl = 0,
                        Type2016 = string.Empty,
                        Sflb = string.Empty
                    };
            }
            return this.cachesByName[clbm];
        }

        /// <summary>
        /// 查询材料
        /// </summary>
        /// <param name="clInfo">材料信息</param>
        /// <returns>材料对象</returns>
        public IMaterialData GetMat(IBaseReadClInfo clInfo)
        {
            // Keyed by Bm.ToString(). A missing code and a stored null both log and return a fresh
            // placeholder with Type2016 empty, while Sflb is left unset.
            if (!this.cachesByName.ContainsKey(clInfo.Bm.ToString()))
            {
                Logger.Info(clInfo.Bm.ToString() + " 清单定额中有此节点，材料库中没有、开始创建材料" + clInfo.Bm.ToString());

                return new JjMaterialData { Clbh = clInfo.Bm.ToString(), Clmc = string.Empty, Dw = string.Empty, Clf = 0, Qcf = 0, Glf = 0, Bj = 0, Rgf = 0, Jxf = 0, Sl = 0, Type2016 = "" };
            }
            
            if (this.cachesByName[clInfo.Bm.ToString()] == null)
            {
                Logger.Info(clInfo.Mc.Text + " " + clInfo.Mc.Text + " :材料中间人类信息为null");
                    return new JjMaterialData
                    {
                        Clbh = clInfo.Bm.ToString(),
                        Clmc = string.Empty,
                        Dw = string.Empty,
                        Clf = 0,
                        Qcf = 0,
                        Glf = 0,
                        Bj = 0,
                        Rgf = 0,
                        Jxf = 0,
                        Sl = 0,
                        Type2016 = ""
                    };
            }
            return this.cachesByName[clInfo.Bm.ToString()];

        }

        /// <summary>
        /// Handles a miss the same way as GetMat(IBaseReadClInfo) but has no null-entry check, so a
        /// stored null is returned as is.
        /// </summary>
        public IMaterialData GetMatNew(IBaseReadClInfo clInfo)
        {
            if (!this.cachesByName.ContainsKey(clInfo.Bm.ToString()))
            {
                Logger.Info(clInfo.Bm.ToString() + " 清单定额中有此节点，材料库中没有、开始创建材料");
                return new JjMaterialData { Clbh = clInfo.Bm.ToString(), Clmc = string.Empty, Dw = string.Empty, Clf = 0, Qcf = 0, Glf = 0, Bj = 0, Rgf=0, 
                Jxf=0, Sl=0, Type2016="" };
            }
            return this.cachesByName[clInfo.Bm.ToString()];
        }
        #endregion

        /// <summary>
        /// True only for codes actually stored; placeholders returned by lookups never count.
        /// </summary>
        public bool ExistMat(string clbm)
        {
            return this.cachesByName.ContainsKey(clbm);
        }

    }
    #endregion
}
