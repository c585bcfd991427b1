/*
 * QdBhMatchHelper specializes XmlConfigHelper for QdBmMatchItem entries and keeps a private
 * instance.
 */
using System.Windows.Forms;

namespace RaldaZa.QD2013.QDCommon
{
    public class QdBhMatchHelper : XmlConfigHelper<QdBmMatchItem>
    {
        private static QdBhMatchHelper instance;
    }
}
