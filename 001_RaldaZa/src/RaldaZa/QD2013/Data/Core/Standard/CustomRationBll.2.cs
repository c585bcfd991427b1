/*
 * Business-logic class that works through the IRation interface.
 */
using RaldaZa.QD2013.Data.Core.Standard.Interface;
using RaldaZa.QD2013.Data.Core.Standard.Model;

namespace RaldaZa.QD2013.Data.Core.Standard
{
    public class CustomRationBll
    {
        private readonly IRation _dal;
    }
}
