using QB.Model;

namespace QB.Infrastructure
{
    /// <summary>
    /// The pricing file (计价文件) service: whether a material row belongs to the material classes
    /// (材料类别) of a unit code.
    /// </summary>
    public interface IJjFile
    {
        bool IsCLLBByUnitCode(string unitCode, IClItem item);
    }
}
