using System.Collections.ObjectModel;

namespace QB.Core.DataModels
{
    /// <summary>
    /// The rows of the 不均匀系数 comparison, in view data order.
    /// </summary>
    public class BjUniformityCompareDataModel : Collection<BjUniformity>
    {
    }
}
