using RaldaZa.QD2013.Data.Core.Template.Model;
using RaldaZa.QD2013.Tools;

namespace RaldaZa.QD2013.Data.Core.Template
{
    /// <summary>
    /// Declares no members, so an instance carries no template data.
    /// </summary>
    public class PropertyTableBll
    {
    }
}
