/*
 * Partial DocumentError subtype that adds one private bool flag.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using Component;

    public partial class HeavySetDeError : DocumentError
    {
        private bool _isCheckLhj;
    }
}
