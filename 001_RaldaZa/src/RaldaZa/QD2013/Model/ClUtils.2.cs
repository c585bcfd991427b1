
/*
 * Abstract holder of the category labels for material, labour, machinery, equipment, main,
 * base-price and auxiliary items.
 */
namespace RaldaZa.QD2013.Model
{
    public abstract class ClUtils
    {
        public const string ClClLb = "材料";
        public const string RgClLb = "人工";
        public const string JxClLb = "机械";
        public const string SbClLb = "设备";
        public const string ZcClLb = "主材";
        public const string JjClLb = "基价";
        public const string FcClLb = "辅材";
        /// <summary>
        /// EmptyClLb has the same text as ClClLb, so the empty category uses the material label.
        /// </summary>
        public const string EmptyClLb = "材料";
        internal static ClUtils Shared;
    }
}
