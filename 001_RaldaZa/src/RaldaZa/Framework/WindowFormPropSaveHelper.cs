using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Newtonsoft.Json;

namespace RaldaZa.Framework
{
    /// <summary>
    /// The kept size, place and state of the program's windows, one entry per window type, in
    /// WindowProp.json of the user's application data.
    /// </summary>
    public static class WindowFormPropSaveHelper
    {
        public class WindowProp
        {
            public Rectangle Bounds { get; set; }

            public FormWindowState WindowState { get; set; }
        }

        public static String PropFile
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RaldaZa", "WindowProp.json");
            }
        }

        internal static Dictionary<enumWindowType, WindowProp> ReadProps()
        {
            if (!File.Exists(PropFile))
                return new Dictionary<enumWindowType, WindowProp>();
            return JsonConvert.DeserializeObject<Dictionary<enumWindowType, WindowProp>>(File.ReadAllText(PropFile))
                   ?? new Dictionary<enumWindowType, WindowProp>();
        }

        internal static void WriteProps(Dictionary<enumWindowType, WindowProp> props)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PropFile));
            File.WriteAllText(PropFile, JsonConvert.SerializeObject(props));
        }

        public static bool HasProp(enumWindowType windowType)
        {
            return ReadProps().ContainsKey(windowType);
        }

        /// <summary>
        /// Puts the form where it was kept; a window type without an entry leaves it as it is.
        /// </summary>
        public static void Load(Form form, enumWindowType windowType = enumWindowType.Main)
        {
            WindowProp prop;
            if (!ReadProps().TryGetValue(windowType, out prop))
                return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = prop.Bounds;
            form.WindowState = prop.WindowState;
        }
    }
}
