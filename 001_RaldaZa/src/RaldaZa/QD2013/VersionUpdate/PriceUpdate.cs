using System.Collections.Generic;
using RaldaZa.QD2013.Model;

namespace RaldaZa.QD2013.VersionUpdate
{
    /// <summary>
    /// The end of the information price upgrade (信息价升级): the open documents take the new prices
    /// by being calculated again.
    /// </summary>
    public class PriceUpdate
    {
        public void Finish()
        {
            IDataProvider dataProvider = Global.AppWorkspace.DataProvider;
            foreach (KeyValuePair<string, IDocumentWorkspace> pair in dataProvider.DocumentWorkspaces)
            {
                Document document = pair.Value.Document;
                if (document != null)
                {
                    dataProvider.DoCalcDocumentEx(document);
                }
            }
        }
    }
}
