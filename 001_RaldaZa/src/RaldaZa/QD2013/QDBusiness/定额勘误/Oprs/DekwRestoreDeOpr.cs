/*
 * Clears a ration's card mark and returns a DekwRestoreDeOpr that records its identifiers, card
 * snapshots and prices, branching like the cancel step. It clears the mark, flags the card list as
 * updated and raises IsCurParentUnitPriceUpdated; prices are only read.
 */
using System.Windows;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.Model.定额勘误.Oprs;
using static RaldaZa.QD2013.Model.XmItem;

namespace RaldaZa.QD2013.QDBusiness.定额勘误.Oprs
{
    public class DekwRestoreDeOpr : DekwOpr
    {
        private string bz;
        public string Bz
        {
            get => bz;
            set => bz = value;
        }

        public DekwRestoreDeOpr()
        {
            xbm = EnumDekwOpr.RestoreDE;
        }

        public override DekwOpr Execute( XmItem de)
        {
            var retOpr = new DekwRestoreDeOpr()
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

                // Same bracket stripping as the cancel step: "[AB]" gives AB, and the mark needs
                // at least two characters.
                retOpr.FormerKhName = de.DeHasKhMess.Substring(1, de.DeHasKhMess.Length - 2);
                retOpr.FormerKhSx = 1;
                retOpr.Exps = de.DeFkList.Synthesize(new string[] { "卡表达式" }, "[", "]", "_");
                de.DeHasKhMess = "";
                retOpr.NewFk = de.DeFkList.Synthesize(new string[] { "卡名称", "表达式", "卡顺序" });
                retOpr.OldFk = oldFk;
                de.IsFkUpdated = true;
            }
            //考虑措施项目逻辑
            if (de.DeFeeType == "2" && de.DeIsFyZc == "1")
            {
                // The fee-type 2 case records only the previous DeJZxs value.
                retOpr.OldJzDjy = de.DeJZxs.ToString();
            }
            else
            {
                // For a Ptrel of code type H, all five current price parts and their five Qd
                // prices are recorded, the latter as strings; the cancel step records only NewRgf
                // here.
                if (de.Ptrel != null && de.Ptrel.PtCodeType == "H")
                {
                    retOpr.NewRgf = de.DePriceRgf;
                    retOpr.NewClf = de.DePriceClf;
                    retOpr.NewJxf = de.DePriceJxf;
                    retOpr.NewGljxf = de.DePriceGljxf;
                    retOpr.NewJsf = de.DePriceJsf;
                    retOpr.NewQdPriceRgf = de.DeQdPriceRgf.ToString();
                    retOpr.NewQdPriceClf = de.DeQdPriceClf.ToString();
                    retOpr.NewQdPriceJxf = de.DeQdPriceJxf.ToString();
                    retOpr.NewQdPriceGljxf = de.DeQdPriceGljxf.ToString();
                    retOpr.NewQdPriceJsf = de.DeQdPriceJsf.ToString();
                }
                else
                {
                    // Other rations record the final code from GetFinalDebz without xsl and the
                    // final DeJZxs text; unlike the cancel step, no parent unit price is computed.
                    retOpr.Debz = GetFinalDebz(de, xsl: false);
                    retOpr.NewJzDjy = de.DeJZxsFinalString;
                }

                // The current price parts are kept as Former values in both branches.
                retOpr.FormerRgf = de.DePriceRgf;
                retOpr.FormerClf = de.DePriceClf;
                retOpr.FormerJxf = de.DePriceJxf;
                retOpr.FormerGljxf = de.DePriceGljxf;
                retOpr.FormerJsf = de.DePriceJsf;

            }
            // Raised on every path.
            IsCurParentUnitPriceUpdated = true;
            return retOpr;

        }
    }
}
