/*
 * Sets the dropdowns of an XxjFilesControl from the file names stored on a GcCatalog. Each box is
 * filled by scanning its Items and selecting the first entry whose name contains the stored name.
 * The bulletin box goes through SetPopXxjText, followed by the Kgj, labour, machinery, material
 * and price-file boxes. Each box is handled on its own: a missing name skips that box, and an
 * unmatched name leaves its index as it was.
 */
using RaldaZa.QD2013.QdViewShare;
using RaldaZa.QD2013.QDCommon;
using System.Linq;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.计价依据
{
    public class XxjLocateHepler
    {
        /// <summary>
        /// Picks an entry in each dropdown by substring match against names stored on the catalog;
        /// the first match wins. A box with no match keeps its current index. A null catalog
        /// changes nothing. Beyond that, catalog.Xxj must be non-null.
        /// </summary>
        public static void LocateXxj(GcCatalog catalog, XxjFilesControl xxjFilesControl, bool isYzgj = false, IDocumentWorkspace workspace=null)
        {
			if (catalog == null)
			    return;
			
            // Ident -1 marks a catalog without a bulletin. For such a catalog the bulletin box is
            // searched for the placeholder "无相关信息", the same text ChangeXxjFrm uses.
            SetPopXxjText(catalog.Ident == -1 ? "无相关信息" : catalog.Xxj.XxjName, xxjFilesControl);

            if (catalog.Kgj != null)
            {
                int index = 0;
                // Every item must be an InfoPrice. The foreach cast throws InvalidCastException
                // for any other item type, and the same holds for the RgbFile and JxjgbFile loops
                // below.
                foreach (InfoPrice p in xxjFilesControl.popHgjTxtBox.Items)
                {
                    if (p.Mc.Contains(catalog.Kgj.KgjName))
                    {
                        xxjFilesControl.popHgjTxtBox.SelectedIndex = index;
                        break;
                    }
                    index++;
                }
            }
            //人工
            if (catalog.Xxj.RgFileName != null)
            {
                int index = 0;
                foreach (RgbFile p in xxjFilesControl.popRgTxtBox.Items)
                {
                    if (p.Name.Contains(catalog.Xxj.RgFileName))
                    {
                        xxjFilesControl.popRgTxtBox.SelectedIndex = index;
                        break;
                    }
                    index++;
                }
            }

            //机械
            if (catalog.Xxj.JxFileName != null)
            {
                int index = 0;
                foreach (JxjgbFile p in xxjFilesControl.popJxTxtBox.Items)
                {
                    if (p.Name.Contains(catalog.Xxj.JxFileName))
                    {
                        xxjFilesControl.popJxTxtBox.SelectedIndex = index;
                        break;
                    }
                    index++;
                }
            }

            //材料
            if (catalog.Xxj.CljgFileName != null)
            {
                int index = 0;
                foreach (InfoPrice p in xxjFilesControl.popCljgTxtBox.Items)
                {
                    if (p.Mc.Contains(catalog.Xxj.CljgFileName))
                    {
                        xxjFilesControl.popCljgTxtBox.SelectedIndex = index;
                        break;
                    }
                    index++;
                }
            }

            //价格文件
            if (!string.IsNullOrWhiteSpace(catalog.Xxj.JxtbFilename))
            {
                int index = 0;
                bool fullMatched = false;
                //先匹配全部的
                foreach (InfoPrice p in xxjFilesControl.popJxtbTxtBox.Items)
                {
                    // SaveFullName is tried across all entries first. Only if none contains the
                    // name does the second pass compare Mc. For example, a name found only in the
                    // Mc of the third entry selects index 2.
                    if (p.SaveFullName.Contains(catalog.Xxj.JxtbFilename))
                    {
                        xxjFilesControl.popJxtbTxtBox.SelectedIndex = index;
                        fullMatched = true;
                        break;
                    }
                    index++;
                }
                //再匹配名称
                if (!fullMatched)
                {
                   // The counter is reset so the second pass counts from the first item again.
                   index = 0; 
                    foreach (InfoPrice p in xxjFilesControl.popJxtbTxtBox.Items)
                {
                    if (p.Mc.Contains(catalog.Xxj.JxtbFilename))
                    {
                        xxjFilesControl.popJxtbTxtBox.SelectedIndex = index;
                        break;
                    }
                    index++;
                }
                }
            }
            
        }
        /// <summary>
        /// Selects the first bulletin whose Mc contains xxjMc. Without a match, the index is
        /// unchanged.
        /// </summary>
        private static void SetPopXxjText(string xxjMc, XxjFilesControl xxjFilesControl)
        {
            int index = 0;
            foreach (InfoPrice p in xxjFilesControl.popXxjTxtBox.Items)
            {
                // The first entry that contains the text wins. For example, xxjMc "A" picks an
                // earlier "ABC" over a later "A".
                if (p.Mc.Contains(xxjMc))
                {
                    xxjFilesControl.popXxjTxtBox.SelectedIndex = index;
                    break;
                }
                index++;
            }
           
        }
    }
}
