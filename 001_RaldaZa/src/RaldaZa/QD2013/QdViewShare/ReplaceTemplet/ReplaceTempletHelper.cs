/*
 * Declares the public ReplaceTempletHelper class beside the template-selection form in the
 * ReplaceTemplet namespace.
 */
namespace RaldaZa.QD2013.QdViewShare.ReplaceTemplet
{
    public class ReplaceTempletHelper
    {
    }
}
