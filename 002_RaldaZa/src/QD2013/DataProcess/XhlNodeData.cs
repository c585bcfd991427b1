
/*
 * Holds the int fields _startLine and _endLine and a private static self slot.
 */
namespace RaldaZa.QD2013.DataProcess
{
    public class XhlNodeData
    {
        private int _startLine;

        private int _endLine;
        private static XhlNodeData _instance = null;
    }
}
