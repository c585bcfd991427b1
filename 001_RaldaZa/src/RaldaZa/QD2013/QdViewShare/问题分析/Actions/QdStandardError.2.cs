/*
 * DocumentError subtype that stores one private name string.
 */
namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    using Component;

    public class QdStandardError : DocumentError
    {
        private string name;
    }
}
