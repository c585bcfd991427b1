using System;

namespace RaldaZa.Framework.Common
{
    /// <summary>
    /// What a file type can do; the Supports* names test the same bits as the Can* ones.
    /// </summary>
    [Flags]
    public enum FileTypeFlags
    {
        None = 0,
        CanLoad = 1,
        CanSave = 2,
        CanView = 4,
        CanCreate = 8,
        ForDownload = 16,
        BkhzsjwjCompatible = 32,
        MbhDzhCompsatible = 64,
        SupportsCustomHeaders = 128,
        SupportsLoading = CanLoad,
        SupportsSaving = CanSave,
    }

    /// <summary>
    /// What a file type is told when it loads a file.
    /// </summary>
    public class OpenFileParams
    {
        public string FileName { get; set; }
    }

    /// <summary>
    /// The answer a flexible message box gives.
    /// </summary>
    public enum FlexibleMessageBoxResults
    {
        None,
        OK,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No,
    }
}
