using System.Collections.Generic;

namespace RaldaZa.QD2013.Model
{
    /// <summary>
    /// How a project's prices are handed in with its export: from the labour, material and machine
    /// prices (GrJyRg), by bill code (QdbhPrice), from the information prices (XxjPrice) or from the
    /// machine shift prices (JxtbPrice).
    /// </summary>
    public enum XxjOrItemPrice
    {
        GrJyRg,
        QdbhPrice,
        XxjPrice,
        JxtbPrice,
    }

    /// <summary>
    /// The project's machine-shift service (Document.Project.GetService): how its prices are handed in.
    /// </summary>
    public class Jxtb
    {
        public XxjOrItemPrice XxjOrItemPrice { get; set; }
    }

    /// <summary>
    /// The price rows a project hands in with its export (信息价文件).
    /// </summary>
    public class XxjFile
    {
        private readonly List<XxjFileItem> data = new List<XxjFileItem>();

        public List<XxjFileItem> Data
        {
            get { return data; }
        }
    }

    /// <summary>
    /// The machine-shift price rows of a project (机械台班文件).
    /// </summary>
    public class JxtbFile
    {
        private readonly List<JxtbFileItem> data = new List<JxtbFileItem>();

        public List<JxtbFileItem> Data
        {
            get { return data; }
        }
    }
}
