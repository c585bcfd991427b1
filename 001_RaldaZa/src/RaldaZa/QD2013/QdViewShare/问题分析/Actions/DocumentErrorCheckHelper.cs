/*
 * Declares an empty public helper class that holds no members or state.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using RaldaZa;
    using RaldaZa.QD2013;

    public class DocumentErrorCheckHelper
    {
    }
}
