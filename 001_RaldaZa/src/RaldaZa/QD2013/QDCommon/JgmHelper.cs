/*
 * Declares JgmHelper as an internal class with no members.
 */
using System.Net.NetworkInformation;
using System.Windows.Forms;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.QDCommon
{
    class JgmHelper
    {
    }
}
