using System;

namespace RaldaZa.QD2013.QdViewShare.费用项调整
{
    /// <summary>
    /// Gives a loaded check file's document its model id.
    /// </summary>
    public static class YlModel
    {
        /// <summary>
        /// A document without an id gets a new one.
        /// </summary>
        public static void SetModelId(RaldaZa.QD2013.Model.Document document)
        {
            if (document != null && string.IsNullOrEmpty(document.Id))
                document.Id = Guid.NewGuid().ToString("N");
        }
    }
}
