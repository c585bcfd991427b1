using RaldaZa.QD2013.Excel;
using QB.Core.Base;
namespace RaldaZa.QD2013.QDBusiness.Utils
{
}
