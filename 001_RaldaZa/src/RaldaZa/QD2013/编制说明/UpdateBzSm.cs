/*
 * DoUpdateBZSMRTF builds an UpdateBzSm and calls UpdateBZSMRTF through IUpdateBzSm, passing the
 * document's CurBzSm.
 */
using RaldaZa.QD2013.Model;
using DevExpress.XtraRichEdit;

namespace RaldaZa.QD2013.编制说明
{
    public class UpdateBzSm : IUpdateBzSm
    {
        public static void DoUpdateBZSMRTF(RichEditControl rtbDoc, Model.Document doc)
        {
            IUpdateBzSm xm = new UpdateBzSm();
            xm.UpdateBZSMRTF(doc.CurBzSm);
        }

        public void UpdateBZSMRTF(IBzSm bzsm)
        {
        }
    }
}
