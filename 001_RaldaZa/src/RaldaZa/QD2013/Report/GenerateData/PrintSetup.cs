/*
 * Carries print options for report output as settable flags and strings. It derives two results
 * from them: a list of starting-page entries and a ClOrder filled from several of the flags.
 */
using System.Collections.Generic;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.工具类.ClHz;

namespace RaldaZa.QD2013.Report.GenerateData
{
    /// <summary>
    /// 打印设置类
    /// </summary>
    public class PrintSetup
    {
        /// <summary>
        /// 换算分行...
        /// </summary>
        public bool IsHsfh { get; set; }

        public string Hsfh { get; set; }

        public bool IsXmtz { get; set; }

        public bool IsTzxh { get; set; }

        public string tzxhbegin { get; set; }

        public string tzxhend { get; set; }

        public string XmFgf { get; set; }

        public bool IsXmfgf { get; set; }

        public string CllbValue { get; set; }

        public string Clpxzd { get; set; }

        public string Clpx { get; set; }

        public bool IsClLbpx { get; set; }

        /// <summary>
        /// 是否以订单形式输出材料，主材，设备
        /// </summary>
        public bool IsClOrderDesc { get; private set; }

        public bool Iskxqdsl { get; set; }

        public bool Iskxdesl { get; set; }

        public bool Iskxclsl { get; set; }

        public bool Iskxsbsl { get; set; }

        public bool Iskxzjhz { get; set; }

        public bool Iskxqddj { get; set; }

        public bool Iskxdedj { get; set; }

        public bool Iskxcldj { get; set; }

        public bool Iskxsbdj { get; set; }

        public bool Iskxxmbm { get; set; }

        public bool Iskxzcsl { get; set; }

        public bool Iskxzcdj { get; set; }

        public bool IsBeginPage { get; set; }

        /// <summary>
        /// Kept as a string and used unchanged as the Info name; it is not parsed as a number here.
        /// </summary>
        public string BeginPageNum { get; set; }

        /// <summary>
        /// Returns one Info whose Name is BeginPageNum when IsBeginPage is set, otherwise an empty
        /// list; the Info's Catalog is not filled in here.
        /// </summary>
        public IList<Info> GetCatalogScopeData(GcCatalog project)
        {
            IList<Info> list = new List<Info>();

            if (IsBeginPage)
            {
                list.Add(new Info
                {
                    Name = BeginPageNum
                });
            }

            return list;
        }

        /// <summary>
        /// Pairs a display name with a catalog; either can be left unset.
        /// </summary>
        public class Info
        {
            public string Name { get; set; }

            public GcCatalog Catalog { get; set; }
        }

        /// <summary>
        /// Builds a new ClOrder on every read, so later flag changes do not reach an earlier
        /// result; seven flags are copied, for example Iskxdesl into Iskxqd and Iskxsbdj into
        /// Isskpdj.
        /// </summary>
        public ClOrder GetClFieldByOrder
        {
            get
            {
               return new ClOrder()
                {
                    Iskxqd=Iskxdesl,
                    Iskxsl=Iskxsbsl,
                    Iskxzj=Iskxzjhz,
                    Iskxbm=Iskxxmbm,
                    Iskxdj=Iskxqddj,
                    Iskxdqj=Iskxdedj,
                    Isskpdj=Iskxsbdj
                };



            }
        }

       
    }
}
