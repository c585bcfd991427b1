namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// Maps an element type to the catalog kind (GcType) it stands for; null when it stands for none.
    /// </summary>
    public static class Generation
    {
        public static GcType? ElementType(ElementType elementType)
        {
            switch (elementType)
            {
                case Model.ElementType.Dw:
                    return GcType.WORK;
                case Model.ElementType.Fx:
                case Model.ElementType.ZFx:
                    return GcType.GCLITEM;
                default:
                    return null;
            }
        }
    }
}
