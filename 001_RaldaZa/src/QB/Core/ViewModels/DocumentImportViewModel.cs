/*
 * An empty serializable view model with only a parameterless constructor, holding no state.
 */
using System;
using System.Runtime.InteropServices;

namespace QB.Core.ViewModels
{
    [Serializable]
    [ComVisible(false)]
    public class DocumentImportViewModel
    {

        public DocumentImportViewModel()
        {
        }
    }
}
