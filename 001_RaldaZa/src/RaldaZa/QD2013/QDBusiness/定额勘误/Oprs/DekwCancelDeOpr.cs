/*
 * Clears a ration's card mark and returns a DekwCancelDeOpr that records the ration's identifiers,
 * its card snapshots and the prices in effect. Execute changes only the ration's DeHasKhMess and
 * IsFkUpdated. Prices are read into the record and never written, and IsCurParentUnitPriceUpdated
 * is raised on every path.
 */
using System;
using System.Windows;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.定额勘误.Oprs;
using static RaldaZa.QD2013.Model.XmItem;

namespace RaldaZa.QD2013.QDBusiness.定额勘误.Oprs
{
    public class DekwCancelDeOpr : DekwOpr
    {
        private string bz;
        public string Bz
        {
            get => bz;
            set => bz = value;
        }

        public DekwCancelDeOpr()
        {
            xbm = EnumDekwOpr.CancelDE;
        }

        public override DekwOpr Execute(XmItem de)
        {
            var retOpr = new DekwCancelDeOpr()
            {
                Debz = de.DeBz,
                BhFw = de.DeCode,
                Xsl = de.DeXsl,
                SpecId = de.SpecId,
                OrigSpecId = de.OrigSpecId,
                ParentSpecId = de.ParentSpecId,
                FormerBhFa = de.DeCode
            };

            var oldFk = de.DeFkList.Synthesize(new string[] { "卡名称", "表达式", "卡顺序" });

            //先处理勘
            if (de.DeHasKhMess != "")
            {

                // Strips the outer characters of the mark; for example, "[AB]" gives AB. The mark
                // must be at least two characters long.
                retOpr.FormerKhName = de.DeHasKhMess.Substring(1, de.DeHasKhMess.Length - 2);
                retOpr.FormerKhSx = 1;
                retOpr.Exps = de.DeFkList.Synthesize(new string[] { "卡表达式" }, "[", "]", "_");
                de.DeHasKhMess = "";
                retOpr.NewFk = de.DeFkList.Synthesize(new string[] { "卡名称", "表达式", "卡顺序" });
                retOpr.OldFk = oldFk;

                de.IsFkUpdated = true;
            }
            var oldJzDIy = de.DeJZxs;
            //考虑措施项目逻辑
            if (de.DeFeeType == "2" && de.DeIsFyZc == "1")
            {
                // For a ration with fee type 2 and DeIsFyZc 1, only the previous DeJZxs value is
                // recorded and no prices are captured.
                retOpr.OldJzDjy = oldJzDIy.ToString();
            }
            else
            {
                // A Ptrel of code type H records only DePriceRgf as NewRgf.
                if (de.Ptrel != null && de.Ptrel.PtCodeType == "H")
                {
                    retOpr.NewRgf = de.DePriceRgf;

                }
                else
                {
                    retOpr.Debz = GetFinalDebz(de, xsl: false);
                    // Parent unit price: when the parent is the document's Xmlist,
                    // JsCalc.CalcByCsbz gives JxfPlusGlfxf from the parent's price parts and the
                    // two Cs lists. Otherwise it is the plain sum of the parent's five Pt fields;
                    // for example, 1 + 10 + 20 + 5 + 2 = 38.
                    var oldJxdj = de.Parent.Equals(de.MyDocument.Xmlist) ?
                        JsCalc.CalcByCsbz(de.Parent, de.Parent.PtPriceJsf, de.Parent.PtPriceRgf, de.Parent.PtPriceClf, de.Parent.PtPriceJxf, de.Parent.PtPriceGljxf, de.InJsCsList, de.ParentCsList).JxfPlusGlfxf :
                        de.Parent.PtJsf + de.Parent.PtRgf + de.Parent.PtClf + de.Parent.PtJxf + de.Parent.PtGljxf;
                    retOpr.NewJxdj = oldJxdj.WfToString();
                    retOpr.NewJzDjy = de.DeJZxsFinalString;

                }

                // Captured in both branches other than the fee-type 2 case, so that the original
                // five price parts are on record.
                retOpr.FormerRgf = de.DePriceRgf;
                retOpr.FormerClf = de.DePriceClf;
                retOpr.FormerJxf = de.DePriceJxf;
                retOpr.FormerGljxf = de.DePriceGljxf;
                retOpr.FormerJsf = de.DePriceJsf;

            }


            // Raised on every path, including the fee-type 2 case.
            IsCurParentUnitPriceUpdated = true;
            return retOpr;
        }
    }
}
