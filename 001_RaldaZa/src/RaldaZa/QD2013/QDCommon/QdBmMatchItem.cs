/*
 * Holds three strings: a source bm, a target bm and a name.
 */
using RaldaZa.QD2013.Model;


namespace RaldaZa.QD2013.QDCommon
{
    public class QdBmMatchItem
    {
        private string _sourceBm;
        private string _targetBm;
        private string _name;
    }
}
