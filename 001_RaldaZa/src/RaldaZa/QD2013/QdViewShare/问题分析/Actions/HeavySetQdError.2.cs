/*
 * Partial DocumentError subtype with two private bool flags and one string.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using Component;

    public partial class HeavySetQdError : DocumentError
    {
        private bool _isZ;
        private string _text;
        private bool _isEqual;
    }
}
