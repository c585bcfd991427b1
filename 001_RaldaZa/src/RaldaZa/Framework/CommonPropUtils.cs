using System.Windows.Forms;

namespace RaldaZa.Framework
{
    public static class CommonPropUtils
    {
        /// <summary>
        /// The build model keeps its window under Code1640200. On its first run it takes over the
        /// size kept for the main window; a Code1640200 entry already kept stays.
        /// </summary>
        public static void ChiangeWindowConfigPropFromSecToFjbz(Form form)
        {
            var props = WindowFormPropSaveHelper.ReadProps();
            WindowFormPropSaveHelper.WindowProp prop;
            if (props.ContainsKey(enumWindowType.Code1640200) || !props.TryGetValue(enumWindowType.Main, out prop))
                return;
            props[enumWindowType.Code1640200] = prop;
            WindowFormPropSaveHelper.WriteProps(props);
        }
    }
}
