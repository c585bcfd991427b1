/*
 * Declares a subclass of FileAdjustmentError whose check and repair both pass straight to the base
 * class, so it reports and mends the same case in the same way.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa;
    using RaldaZa.QD2013;
    using RaldaZa.QD2013.QDBusiness;
    using System.Web;

    public partial class FileAdjustmentErrorEx : FileAdjustmentError
    {
        /// <summary>
        /// Behaves as FileAdjustmentError; arg is ignored.
        /// </summary>
        public static FileAdjustmentErrorEx CheckAndCrate(CheckArg arg)
        {
            return CheckAndCrate();
        }

        public override bool Operation()
        {
            return base.Operation();
        }
    }
}
