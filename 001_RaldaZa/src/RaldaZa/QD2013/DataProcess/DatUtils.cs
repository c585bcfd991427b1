/*
 * Turns material sources into IMaterialData objects. It handles a single DataRow or IDataReader
 * record, copies every row of a DataTable into a list the caller supplies, and maps a BaseModel
 * ration-content record field by field. A null source returns null, or for the table form leaves
 * the list unchanged.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Data;
using RaldaZa.QD2013.Data.Core.Listing;
using RaldaZa.QD2013.Data.Core.Listing.Model;
using RaldaZa.QD2013.Data.Core.Material;
using RaldaZa.QD2013.Data.Core.Ration;
using RaldaZa.QD2013.Data.Core.Standard.Model;
using RaldaZa.QD2013.DataCenter;
using RaldaZa.QD2013.DataProcess.CxglSgpj;
using RaldaZa.QD2013.Utils;

namespace RaldaZa.QD2013.DataProcess
{
    public static class DatUtils
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMaterialData DataRow2MaterialData(DataRow dr)
        {
            return dr == null ? null : new MaterialData(dr);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMaterialData DataRow2MaterialData(IDataReader dr)
        {
            return dr == null ? null : new MaterialData(dr);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DataTable2MaterialData(DataTable materialData, IList<IMaterialData> materialDatas)
        {
            if (materialData == null)
            {
                return;
            }

            // Select() with no filter returns all rows, so each row becomes one MaterialData
            // appended in table order; entries already in the list are kept.
            DataRow[] drs = materialData.Select();
            foreach (DataRow dr in drs)
            {
                materialDatas.Add(new MaterialData(dr));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMaterialData RationContentZc2MaterialData(BaseModel data)
        {
            if (data == null)
            {
                return null;
            }

            MaterialData md = new MaterialData();
            md.mat_bh = data.code;
            md.mat_mc = data.gcmc;
            md.mat_dw = data.dw;
            // The single price data.jg is copied into three price fields (mat_ddj, mat_ckj and
            // mat_jsj), so a freshly mapped material starts with all three equal.
            md.mat_ddj = data.jg;
            md.mat_ly = data.lymc;
            md.mat_ckj = data.jg;
            md.mat_jsj = data.jg;
            md.mat_zdj = data.zdj;
            md.mat_kcbhlx = data.kcjslx;
            md.mat_kcbhj = data.kcjsj;
            return md;
        }
    }
}
