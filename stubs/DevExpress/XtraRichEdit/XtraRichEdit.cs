// Stands in for the DevExpress library (DevExpress.XtraRichEdit): the called members only, written from the
// program's callers, over the WinForms RichTextBox (text and RTF in and out).
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit
{
    /// <summary>A rich text editor.</summary>
    public class RichEditControl : RichTextBox
    {
    }
}
