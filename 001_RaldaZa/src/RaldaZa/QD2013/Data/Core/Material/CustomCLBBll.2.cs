/*
 * Business-logic class that uses the same ICLB interface as CLBBll.
 */
using RaldaZa.QD2013.Data.Core.Material.Interface;
using RaldaZa.QD2013.Data.Core.Material.Model;

namespace RaldaZa.QD2013.Data.Core.Material
{
    public partial class CustomCLBBll
    {
        private readonly ICLB _dal;

    }
}
