/*
 * Maps an HLItem to the HsType it takes part in for four edits: add, delete, replace and insert.
 * Each static method first branches on the item's CalcFileType (规则, 清单, or any other value) and
 * then on its TypeInfo. It returns its own HsType member for the listed types and HsType.None for
 * all others. The methods hold no state and may be called in any order. They differ only in which
 * TypeInfo values they list, so a caller wanting all four answers calls each one.
 */
using RaldaZa.QD2013.Model;
using System.Diagnostics.CodeAnalysis;

namespace RaldaZa.QD2013.QDBusiness
{
    public class HsHelper
    {
        #region common
       
        #region aio GetAddHsType
        /// <summary>
        /// Returns HsType.Add or HsType.None, and a null item yields None instead of throwing. Its
        /// 规则 and 清单 lists are the widest of the four methods. For example, a 清单 item with TypeInfo
        /// 清单_建安费用 gets Add here but None from the delete, replace and insert methods.
        /// </summary>
        public static HsType GetAddHsType(HLItem newhl)
        {
            if (newhl == null)
            {
                return HsType.None;
            }
            // Rule items cover two groups. The first is the fifteen cost, earthwork and
            // unit-project types that all four methods list. The second is the eight 仿古建筑工程 types,
            // which only this method and GetReplaceHsType list.
            if(newhl.CalcFileType == CalcFileType.规则) {

                switch (newhl.TypeInfo)
                {
                    case HLItemInfo.建安费用_甲供用工包含或是收入类部分项目:
                    case HLItemInfo.建安费用_甲定乙供用工不包含:
                    case HLItemInfo.建安费用_甲定乙供用工包含:
                    case HLItemInfo.措施项目_环境保护和安全文明施工材料费计入措施费:
                    case HLItemInfo.措施项目_环境保护和安全文明施工材料费计入企业管理费:
                    case HLItemInfo.单项工程费:
                    case HLItemInfo.土石方工程_土方:
                    case HLItemInfo.土石方工程_石方:
                    case HLItemInfo.单位工程_建筑工程:
                    case HLItemInfo.单位工程_装饰工程:
                    case HLItemInfo.单位工程_安装工程:
                    case HLItemInfo.单位工程_市政工程:
                    case HLItemInfo.单位工程_园林绿化工程:
                    case HLItemInfo.单位工程_城市轨道交通工程:
                    case HLItemInfo.建安费用:
                        return HsType.Add;
                    default:
                        return HsType.None;

                    // These labels sit after default, but C# picks a case by its value, not by its
                    // position. So an item with 仿古建筑工程_门窗工程 still returns Add.
                    case HLItemInfo.仿古建筑工程_门窗工程:
                    case HLItemInfo.仿古建筑工程_博古架_花格_栏杆_栈板_落挂:
                    case HLItemInfo.仿古建筑工程_木装修_地面工程:
                    case HLItemInfo.仿古建筑工程_木装修_隔断工程:
                    case HLItemInfo.仿古建筑工程_木装修_墙柱面工程:
                    case HLItemInfo.仿古建筑工程_木装修_顶棚工程:
                    case HLItemInfo.仿古建筑工程_木装修_花罩_栏杆:
                    case HLItemInfo.仿古建筑工程_木装修_门窗套:
                        return HsType.Add;
                }
            }
            else if (newhl.CalcFileType == CalcFileType.清单)
            {

                // This list is GetDeleteHsType's 清单 list plus 清单_工程量清单千元以内 and 清单_建安费用. Only this
                // method flags those two types, so an add is reported for more 清单 items than any
                // other edit.
                switch (newhl.TypeInfo)
                {
                    case HLItemInfo.清单_工程量清单千元以内:
                    case HLItemInfo.清单_建安费用:
                    case HLItemInfo.清单_单位工程_建筑工程:
                    case HLItemInfo.清单_单位工程_装饰工程:
                    case HLItemInfo.清单_单位工程_安装工程:
                    case HLItemInfo.清单_单位工程_市政工程:
                    case HLItemInfo.清单_单位工程_园林绿化工程:
                    case HLItemInfo.清单_单位工程_城市轨道交通工程:
                    case HLItemInfo.清单_建设工程专业工程暂估价及结算价表:
                    case HLItemInfo.清单_暂估价材料表:
                    case HLItemInfo.清单_暂估价设备表:
                    case HLItemInfo.清单_总说明:
                    case HLItemInfo.清单_建设项目招标控制价_投标报价:
                    case HLItemInfo.清单_建筑及装饰工程投标报价:
                    case HLItemInfo.清单_安装工程投标报价:
                    case HLItemInfo.清单_单项工程工券清单安全文明施工费:
                    case HLItemInfo.清单_甲定供除工程专业设备以外的暂估价材料表:
                    case HLItemInfo.清单_甲定供工程专业设备暂估价表:
                    case HLItemInfo.清单_建设工程专业工程暂估价及结算价表_增量部分:
                    case HLItemInfo.清单_甲定供工程专业设备暂估价表_增量部分:
                    case HLItemInfo.清单_甲定供除工程专业设备以外的暂估价材料表_增量部分:
                    case HLItemInfo.清单_价差调整表:
                    case HLItemInfo.清单_价差调整表_增量部分:
                    case HLItemInfo.清单_建设项目竣工结算价:
                    case HLItemInfo.清单_建设项目竣工结算价_单位工程:
                    case HLItemInfo.清单_建设项目结算价_单项工程:
                    case HLItemInfo.清单_室内外总平面图:
                    case HLItemInfo.清单_建设项目结算价_单位工程:
                    // 通过规则上来的要补充
                    case HLItemInfo.清单_建筑及装饰工程:
                    case HLItemInfo.清单_安装工程:
                    case HLItemInfo.清单_市政工程:
                    case HLItemInfo.清单_园林绿化工程:
                    case HLItemInfo.清单_城市轨道交通工程:
                    case HLItemInfo.清单_建筑及装饰工程_单专业:
                    case HLItemInfo.清单_安装工程_单专业:
                    case HLItemInfo.清单_市政工程_单专业:
                    case HLItemInfo.清单_园林绿化工程_单专业:
                    case HLItemInfo.清单_城市轨道交通工程_单专业:
                        return HsType.Add;
                    default:
                        return HsType.None;

                }


            }
            else
            {


                // Any CalcFileType other than 规则 and 清单 lands here, and only TypeInfo decides the
                // result. The fifteen 人材机, 空白清单汇总 and 清单 table types below are the same in all
                // four methods, in a slightly different order. A rule or bill type that reaches
                // this branch therefore returns None.
                switch (newhl.TypeInfo)
                {
                    case HLItemInfo.人材机表_人工:
                    case HLItemInfo.人材机表_材料:
                    case HLItemInfo.人材机表_机械:
                    case HLItemInfo.定额人材机表_人工:
                    case HLItemInfo.定额人材机表_材料:
                    case HLItemInfo.定额人材机表_机械:
                    case HLItemInfo.人材机汇总表_单位工程:
                    case HLItemInfo.人材机汇总表_单项工程:
                    case HLItemInfo.空白清单汇总表:
                    case HLItemInfo.空白清单汇总表_单位工程:
                    case HLItemInfo.空白清单汇总表_单项工程:
                    case HLItemInfo.清单综合单价明细表:
                    case HLItemInfo.清单计价表:
                    case HLItemInfo.清单采用定额组价表:
                         case HLItemInfo.单位工程单价汇总表:
                        return HsType.Add;
                    default:
                        return HsType.None;
                }
            }
        }

        #endregion
        #region aio GetDeleteHsType
        /// <summary>
        /// Returns HsType.Delete or HsType.None. newhl must not be null, because its CalcFileType
        /// is read directly with no guard.
        /// </summary>
        public static HsType GetDeleteHsType(HLItem newhl)
        {


            if (newhl.CalcFileType == CalcFileType.规则)
            {
                // Lists only the shared fifteen rule types, without the 仿古建筑工程 ones. So an item
                // with 规则 and 仿古建筑工程_门窗工程 gives None here, while add and replace report it.
                switch (newhl.TypeInfo)
                {
                    case HLItemInfo.建安费用_甲供用工包含或是收入类部分项目:
                    case HLItemInfo.建安费用_甲定乙供用工不包含:
                    case HLItemInfo.建安费用_甲定乙供用工包含:
                    case HLItemInfo.措施项目_环境保护和安全文明施工材料费计入措施费:
                    case HLItemInfo.措施项目_环境保护和安全文明施工材料费计入企业管理费:
                    case HLItemInfo.单项工程费:
                    case HLItemInfo.土石方工程_土方:
                    case HLItemInfo.土石方工程_石方:
                    case HLItemInfo.单位工程_建筑工程:
                    case HLItemInfo.单位工程_装饰工程:
                    case HLItemInfo.单位工程_安装工程:
                    case HLItemInfo.单位工程_市政工程:
                    case HLItemInfo.单位工程_园林绿化工程:
                    case HLItemInfo.单位工程_城市轨道交通工程:
                    case HLItemInfo.建安费用:
                        return HsType.Delete;
                    default:
                        return HsType.None;
                }
            }
            else if (newhl.CalcFileType == CalcFileType.清单)
            {


                // This list matches GetInsertHsType's 清单 list entry for entry, so for any non-null
                // item delete and insert are either both flagged or both None. It differs from the
                // add list only by lacking 清单_工程量清单千元以内 and 清单_建安费用.
                switch (newhl.TypeInfo)
                {
                    case HLItemInfo.清单_单位工程_建筑工程:
                    case HLItemInfo.清单_单位工程_装饰工程:
                    case HLItemInfo.清单_单位工程_安装工程:
                    case HLItemInfo.清单_单位工程_市政工程:
                    case HLItemInfo.清单_单位工程_园林绿化工程:
                    case HLItemInfo.清单_单位工程_城市轨道交通工程:
                    case HLItemInfo.清单_建设工程专业工程暂估价及结算价表:
                    case HLItemInfo.清单_甲定供工程专业设备暂估价表:
                    case HLItemInfo.清单_甲定供除工程专业设备以外的暂估价材料表:
                    case HLItemInfo.清单_暂估价材料表:
                    case HLItemInfo.清单_暂估价设备表:
                    case HLItemInfo.清单_总说明:
                    case HLItemInfo.清单_建设项目招标控制价_投标报价:
                    case HLItemInfo.清单_建筑及装饰工程投标报价:
                    case HLItemInfo.清单_安装工程投标报价:
                    case HLItemInfo.清单_单项工程工券清单安全文明施工费:
                    case HLItemInfo.清单_建设工程专业工程暂估价及结算价表_增量部分:
                    case HLItemInfo.清单_甲定供工程专业设备暂估价表_增量部分:
                    case HLItemInfo.清单_甲定供除工程专业设备以外的暂估价材料表_增量部分:
                    case HLItemInfo.清单_价差调整表:
                    case HLItemInfo.清单_价差调整表_增量部分:
                    case HLItemInfo.清单_建设项目竣工结算价:
                    case HLItemInfo.清单_建设项目竣工结算价_单位工程:
                    case HLItemInfo.清单_室内外总平面图:
                    // 基本没关系 但行数的变动影响这几张表数据
                    case HLItemInfo.清单_建设项目结算价_单项工程:
                    case HLItemInfo.清单_建设项目结算价_单位工程:
                    // 通过规则上来的要补充
                    case HLItemInfo.清单_建筑及装饰工程:
                    case HLItemInfo.清单_安装工程:
                    case HLItemInfo.清单_市政工程:
                    case HLItemInfo.清单_园林绿化工程:
                    case HLItemInfo.清单_城市轨道交通工程:
                    case HLItemInfo.清单_建筑及装饰工程_单专业:
                    case HLItemInfo.清单_安装工程_单专业:
                    case HLItemInfo.清单_市政工程_单专业:
                    case HLItemInfo.清单_园林绿化工程_单专业:
                    case HLItemInfo.清单_城市轨道交通工程_单专业:
                        return HsType.Delete;
                    default:
                        return HsType.None;

                }


            }
            else
            {


                // Same fifteen types as the other methods' fallback branch. 单位工程单价汇总表 is listed
                // earlier here, which has no effect on the result.
                switch (newhl.TypeInfo)
                {
                    case HLItemInfo.人材机表_人工:
                    case HLItemInfo.人材机表_材料:
                    case HLItemInfo.人材机表_机械:
                    case HLItemInfo.定额人材机表_人工:
                    case HLItemInfo.定额人材机表_材料:
                    case HLItemInfo.定额人材机表_机械:
                    case HLItemInfo.人材机汇总表_单位工程:
                    case HLItemInfo.人材机汇总表_单项工程:
                    case HLItemInfo.空白清单汇总表:
                    case HLItemInfo.空白清单汇总表_单位工程:
                    case HLItemInfo.空白清单汇总表_单项工程:
                    case HLItemInfo.单位工程单价汇总表:
                    case HLItemInfo.清单综合单价明细表:
                    case HLItemInfo.清单计价表:
                    case HLItemInfo.清单采用定额组价表:
                        return HsType.Delete;
                    default:
                        return HsType.None;
                }
            }
        }

        #endregion

        #region GetReplaceHsType

        /// <summary>
        /// Returns HsType.Replace or HsType.None. As in the delete and insert methods, newhl is
        /// read without a null check, so callers must pass an item.
        /// </summary>
        public static HsType GetReplaceHsType(HLItem newhl)
        {
            if (newhl.CalcFileType == CalcFileType.规则)
            {
                // The rule list is the same as GetAddHsType's, with the 仿古建筑工程 types included.
                // Those labels follow default and still match by value.
                switch (newhl.TypeInfo)
                {
                    case HLItemInfo.建安费用_甲供用工包含或是收入类部分项目:
                    case HLItemInfo.建安费用_甲定乙供用工不包含:
                    case HLItemInfo.建安费用_甲定乙供用工包含:
                    case HLItemInfo.措施项目_环境保护和安全文明施工材料费计入措施费:
                    case HLItemInfo.措施项目_环境保护和安全文明施工材料费计入企业管理费:
                    case HLItemInfo.单项工程费:
                    case HLItemInfo.土石方工程_土方:
                    case HLItemInfo.土石方工程_石方:
                    case HLItemInfo.单位工程_建筑工程:
                    case HLItemInfo.单位工程_装饰工程:
                    case HLItemInfo.单位工程_安装工程:
                    case HLItemInfo.单位工程_市政工程:
                    case HLItemInfo.单位工程_园林绿化工程:
                    case HLItemInfo.单位工程_城市轨道交通工程:
                    case HLItemInfo.建安费用:
                        return HsType.Replace;
                    default:
                        return HsType.None;

                    case HLItemInfo.仿古建筑工程_门窗工程:
                    case HLItemInfo.仿古建筑工程_博古架_花格_栏杆_栈板_落挂:
                    case HLItemInfo.仿古建筑工程_木装修_地面工程:
                    case HLItemInfo.仿古建筑工程_木装修_隔断工程:
                    case HLItemInfo.仿古建筑工程_木装修_墙柱面工程:
                    case HLItemInfo.仿古建筑工程_木装修_顶棚工程:
                    case HLItemInfo.仿古建筑工程_木装修_花罩_栏杆:
                    case HLItemInfo.仿古建筑工程_木装修_门窗套:


                        return HsType.Replace;
                }
            }
            else if (newhl.CalcFileType == CalcFileType.清单)
            {

                // This is the narrowest 清单 list. Besides the two add-only types, it leaves out
                // three types: 清单_甲定供工程专业设备暂估价表, 清单_甲定供除工程专业设备以外的暂估价材料表 and 清单_建设项目结算价_单位工程. Their
                // 增量部分 variants, where present, are still listed. Example: a 清单 item with
                // 清单_建设项目结算价_单位工程 gets Add, Delete and Insert from the other methods but None
                // here.
                switch (newhl.TypeInfo)
                {
                    case HLItemInfo.清单_单位工程_建筑工程:
                    case HLItemInfo.清单_单位工程_装饰工程:
                    case HLItemInfo.清单_单位工程_安装工程:
                    case HLItemInfo.清单_单位工程_市政工程:
                    case HLItemInfo.清单_单位工程_园林绿化工程:
                    case HLItemInfo.清单_单位工程_城市轨道交通工程:
                    case HLItemInfo.清单_建设工程专业工程暂估价及结算价表:
                    case HLItemInfo.清单_暂估价材料表:
                    case HLItemInfo.清单_暂估价设备表:
                    case HLItemInfo.清单_总说明:
                    case HLItemInfo.清单_建设项目招标控制价_投标报价:
                    case HLItemInfo.清单_建筑及装饰工程投标报价:
                    case HLItemInfo.清单_安装工程投标报价:
                    case HLItemInfo.清单_单项工程工券清单安全文明施工费:
                    case HLItemInfo.清单_建设工程专业工程暂估价及结算价表_增量部分:
                    case HLItemInfo.清单_甲定供工程专业设备暂估价表_增量部分:
                    case HLItemInfo.清单_甲定供除工程专业设备以外的暂估价材料表_增量部分:
                    case HLItemInfo.清单_价差调整表:
                    case HLItemInfo.清单_价差调整表_增量部分:
                    case HLItemInfo.清单_建设项目竣工结算价:
                    case HLItemInfo.清单_建设项目竣工结算价_单位工程:
                    case HLItemInfo.清单_建设项目结算价_单项工程:
                    case HLItemInfo.清单_室内外总平面图:
                    // 通过规则上来的要补充
                    case HLItemInfo.清单_建筑及装饰工程:
                    case HLItemInfo.清单_安装工程:
                    case HLItemInfo.清单_市政工程:
                    case HLItemInfo.清单_园林绿化工程:
                    case HLItemInfo.清单_城市轨道交通工程:
                    case HLItemInfo.清单_建筑及装饰工程_单专业:
                    case HLItemInfo.清单_安装工程_单专业:
                    case HLItemInfo.清单_市政工程_单专业:
                    case HLItemInfo.清单_园林绿化工程_单专业:
                    case HLItemInfo.清单_城市轨道交通工程_单专业:
                        return HsType.Replace;
                    default:
                        return HsType.None;

                }


            }
            else
            {


                // Fallback for every other CalcFileType, using the same fifteen table types as the
                // other three methods.
                switch (newhl.TypeInfo)
                {
                    case HLItemInfo.人材机表_人工:
                    case HLItemInfo.人材机表_材料:
                    case HLItemInfo.人材机表_机械:
                    case HLItemInfo.定额人材机表_人工:
                    case HLItemInfo.定额人材机表_材料:
                    case HLItemInfo.定额人材机表_机械:
                    case HLItemInfo.人材机汇总表_单位工程:
                    case HLItemInfo.人材机汇总表_单项工程:
                    case HLItemInfo.空白清单汇总表:
                    case HLItemInfo.空白清单汇总表_单位工程:
                    case HLItemInfo.空白清单汇总表_单项工程:
                    case HLItemInfo.单位工程单价汇总表:
                    case HLItemInfo.清单综合单价明细表:
                    case HLItemInfo.清单计价表:
                    case HLItemInfo.清单采用定额组价表:
                        return HsType.Replace;
                    default:
                        return HsType.None;
                }
            }
        }

        #endregion

        #region GetInsertHsType

        /// <summary>
        /// Returns HsType.Insert or HsType.None. newhl must not be null.
        /// </summary>
        public static HsType GetInsertHsType(HLItem newhl)
        {
            if (newhl.CalcFileType == CalcFileType.规则)
            {
                // Only the shared fifteen rule types are listed. 仿古建筑工程 items give None, as in
                // GetDeleteHsType.
                switch (newhl.TypeInfo)
                {
                    case HLItemInfo.建安费用_甲供用工包含或是收入类部分项目:
                    case HLItemInfo.建安费用_甲定乙供用工不包含:
                    case HLItemInfo.建安费用_甲定乙供用工包含:
                    case HLItemInfo.措施项目_环境保护和安全文明施工材料费计入措施费:
                    case HLItemInfo.措施项目_环境保护和安全文明施工材料费计入企业管理费:
                    case HLItemInfo.单项工程费:
                    case HLItemInfo.土石方工程_土方:
                    case HLItemInfo.土石方工程_石方:
                    case HLItemInfo.单位工程_建筑工程:
                    case HLItemInfo.单位工程_装饰工程:
                    case HLItemInfo.单位工程_安装工程:
                    case HLItemInfo.单位工程_市政工程:
                    case HLItemInfo.单位工程_园林绿化工程:
                    case HLItemInfo.单位工程_城市轨道交通工程:
                    case HLItemInfo.建安费用:
                        return HsType.Insert;
                    default:
                        return HsType.None;
                }
            }
            else if (newhl.CalcFileType == CalcFileType.清单)
            {

                // Identical in content to GetDeleteHsType's 清单 list, although the entries are
                // ordered a little differently.
                switch (newhl.TypeInfo)
                {
                    case HLItemInfo.清单_单位工程_建筑工程:
                    case HLItemInfo.清单_单位工程_装饰工程:
                    case HLItemInfo.清单_单位工程_安装工程:
                    case HLItemInfo.清单_单位工程_市政工程:
                    case HLItemInfo.清单_单位工程_园林绿化工程:
                    case HLItemInfo.清单_单位工程_城市轨道交通工程:
                    case HLItemInfo.清单_建设工程专业工程暂估价及结算价表:
                    case HLItemInfo.清单_甲定供工程专业设备暂估价表:
                    case HLItemInfo.清单_甲定供除工程专业设备以外的暂估价材料表:
                    case HLItemInfo.清单_暂估价材料表:
                    case HLItemInfo.清单_暂估价设备表:
                    case HLItemInfo.清单_总说明:
                    case HLItemInfo.清单_建设项目招标控制价_投标报价:
                    case HLItemInfo.清单_建筑及装饰工程投标报价:
                    case HLItemInfo.清单_安装工程投标报价:
                    case HLItemInfo.清单_单项工程工券清单安全文明施工费:
                    case HLItemInfo.清单_建设工程专业工程暂估价及结算价表_增量部分:
                    case HLItemInfo.清单_甲定供工程专业设备暂估价表_增量部分:
                    case HLItemInfo.清单_甲定供除工程专业设备以外的暂估价材料表_增量部分:
                    case HLItemInfo.清单_价差调整表:
                    case HLItemInfo.清单_价差调整表_增量部分:
                    case HLItemInfo.清单_建设项目竣工结算价:
                    case HLItemInfo.清单_建设项目竣工结算价_单位工程:
                    case HLItemInfo.清单_建设项目结算价_单项工程:
                    case HLItemInfo.清单_建设项目结算价_单位工程:
                    case HLItemInfo.清单_室内外总平面图:
                    // 通过规则上来的要补充
                    case HLItemInfo.清单_建筑及装饰工程:
                    case HLItemInfo.清单_安装工程:
                    case HLItemInfo.清单_市政工程:
                    case HLItemInfo.清单_园林绿化工程:
                    case HLItemInfo.清单_城市轨道交通工程:
                    case HLItemInfo.清单_建筑及装饰工程_单专业:
                    case HLItemInfo.清单_安装工程_单专业:
                    case HLItemInfo.清单_市政工程_单专业:
                    case HLItemInfo.清单_园林绿化工程_单专业:
                    case HLItemInfo.清单_城市轨道交通工程_单专业:
                        return HsType.Insert;
                    default:
                        return HsType.None;

                }


            }
            else
            {


                // Fallback branch with the same fifteen types as the other methods.
                switch (newhl.TypeInfo)
                {
                    case HLItemInfo.人材机表_人工:
                    case HLItemInfo.人材机表_材料:
                    case HLItemInfo.人材机表_机械:
                    case HLItemInfo.定额人材机表_人工:
                    case HLItemInfo.定额人材机表_材料:
                    case HLItemInfo.定额人材机表_机械:
                    case HLItemInfo.人材机汇总表_单位工程:
                    case HLItemInfo.人材机汇总表_单项工程:
                    case HLItemInfo.空白清单汇总表:
                    case HLItemInfo.空白清单汇总表_单位工程:
                    case HLItemInfo.空白清单汇总表_单项工程:
                    case HLItemInfo.清单综合单价明细表:
                    case HLItemInfo.清单计价表:
                    case HLItemInfo.清单采用定额组价表:
                    case HLItemInfo.单位工程单价汇总表:
                        return HsType.Insert;
                    default:
                        return HsType.None;
                }
            }
        }

        #endregion

        #endregion
    }
}
