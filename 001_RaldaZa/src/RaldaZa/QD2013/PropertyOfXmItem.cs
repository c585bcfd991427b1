/*
 * Field names that ElementListBandHelper recognises when it reads or writes item values by name.
 */
namespace RaldaZa.QD2013
{
    /// <summary>
    /// ElementListBandHelper 按字段名取值、设值时认得的字段名（各为常量名中 PROPERTY_ 之后的部分）
    /// </summary>
    public static class PropertyOfXmItem
    {
        /// <summary>
        /// Each value repeats the constant's name after PROPERTY_, so a value found at run time
        /// maps back to its constant by adding the prefix. Because these are const, their values
        /// are compiled into the code that uses them; changing one means rebuilding every assembly
        /// that refers to it.
        /// </summary>
        public const string PROPERTY_getAllAreEos = "getAllAreEos";
        public const string PROPERTY_getAuxIndex = "getAuxIndex";
        public const string PROPERTY_getComid = "getComid";
        public const string PROPERTY_getCompFormula = "getCompFormula";
        public const string PROPERTY_getCompRation = "getCompRation";
        public const string PROPERTY_getCptIfchange = "getCptIfchange";
        public const string PROPERTY_getDivFactor = "getDivFactor";
        public const string PROPERTY_getEngQty1 = "getEngQty1";
        public const string PROPERTY_getEngQty2 = "getEngQty2";
        public const string PROPERTY_getFormula = "getFormula";
        public const string PROPERTY_getFormulaPaperDesc = "getFormulaPaperDesc";
        public const string PROPERTY_getGsvisible = "getGsvisible";
        public const string PROPERTY_getIfad = "getIfad";
        public const string PROPERTY_getIndex = "getIndex";
        public const string PROPERTY_getIsLeaf = "getIsLeaf";
        public const string PROPERTY_getMoney = "getMoney";
        public const string PROPERTY_getPrice = "getPrice";
        public const string PROPERTY_getPriceLocked = "getPriceLocked";
        public const string PROPERTY_getRemark = "getRemark";
        public const string PROPERTY_getSheetName = "getSheetName";
        public const string PROPERTY_getSortIndex = "getSortIndex";
        public const string PROPERTY_getUnitidAndName = "getUnitidAndName";
        public const string PROPERTY_getVisible = "getVisible";
        public const string PROPERTY_getVolume = "getVolume";
        public const string PROPERTY_getXmItemName = "getXmItemName";
        public const string PROPERTY_getXmItemTypeNew = "getXmItemTypeNew";
        public const string PROPERTY_getXmItemTypeNewDesc = "getXmItemTypeNewDesc";
    }
}
