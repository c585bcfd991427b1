/*
 * Pulls year, month, season and an annual flag out of a coded name string by counting fixed
 * offsets back from an end index, and returns them in a DateInfo whose four properties are plain
 * stored values. GetDataInfo holds all the logic: it returns null for names under 14 characters
 * and otherwise always returns an object, filling any field it cannot reach with "" or false.
 */
using System;
namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// 材料价格的日期信息
    /// </summary>
    public class DateInfo
    {

        private string _year;
        /// <summary>
        /// 年份
        /// </summary>
        public string Year
        {
            get { return _year; }
            set { _year = value; }
        }

        private string _month;
        /// <summary>
        /// 月份
        /// </summary>
        public string Month
        {
            get { return _month; }
            set { _month = value; }
        }

        private string _season;
        /// <summary>
        /// 季度
        /// </summary>
        public string Season
        {
            get { return _season; }
            set { _season = value; }
        }

        private bool _isContainAnnual;

        public bool IsContainAnnual
        {
            get { return _isContainAnnual; }
            set { _isContainAnnual = value; }
        }


        /// <summary>
        /// 从如下结构的字符串提取日期信息 如530200203020091
        /// 2:信息价格类别编码
        /// 002:期 
        /// 030 2009年3月份
        /// 2009年3季度 (为0时表示没有这一季度)
        /// 4:年度. 1为有,0为无
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static DateInfo GetDataInfo(string name)
        {
            // Shorter names give null rather than an empty DateInfo; a null name throws here
            // because Length is read first.
            if (name.Length < 14) return null;
            //0-11530200203
            //10:地区
            //203:期数
            //0:类别
            int lidx = name.LastIndexOf("}");
            // lidx becomes the position two past the last "}" (or 0), and ridx the position two
            // past the last "{" (or the final index); ridx - lidx + 1 is the width each field
            // below must fit in.
            int ridx = name.LastIndexOf("{");
            if (lidx != -1) lidx += 2;
            else lidx = 0;
            if (ridx != -1) ridx += 2;
            else
            {
                // With no "{" the fields are counted back from the last character: for a
                // 15-character name ridx is 14, so Year is characters 9–12, Month 7–8, Season 5–6
                // and the annual flag character 4.
                ridx = name.Length - 1;
            }
            DateInfo myGcInfo = new DateInfo();

            // Each field needs a wider span than the one before (6, 8, 10, 11), so a narrow span
            // fills Year first and leaves the fields further back empty or false.
            if (ridx - lidx + 1 >= 6)
            {
                myGcInfo.Year = name.Substring(ridx - 5, 4);
            }
            else
            {
                myGcInfo.Year = "";
            }
            if (ridx - lidx + 1 >= 8)
            {
                myGcInfo.Month = name.Substring(ridx - 7, 2);
            }
            else
            {
                myGcInfo.Month = "";
            }

            if (ridx - lidx + 1 >= 10)
            {
                myGcInfo.Season = name.Substring(ridx - 9, 2);
            }
            else
            {
                myGcInfo.Season = "";
            }
            if (ridx - lidx + 1 >= 11)
            {
                // Only the exact character "1" sets the flag; any other character, "0" included,
                // leaves it false.
                myGcInfo.IsContainAnnual = name.Substring(ridx - 10, 1).Equals("1");
            }
            else
            {
                myGcInfo.IsContainAnnual = false;
            }
            return myGcInfo;
        }
    }
}
