namespace RaldaZa.QD2013.QDBusiness.定额勘误
{
    using RaldaZa.QD2013.BaseNavigation;

    /// <summary>
    /// The errata (勘误) lookups the ration lists draw with.
    /// </summary>
    public class DekwBusiness
    {
        /// <summary>
        /// How the ration with this number is shown (cancelled, changed), as the errata display command gives it.
        /// </summary>
        public DekwRationDisplayInfo GetRationDisplayInfo(string debh)
        {
            IDekwGetRationDisplayInfoCommand displayInfoCommand = QdCommandFactory.NewDekwGetRationDisplayInfoCommand();
            displayInfoCommand.SingleListRationRecord = new SingleListRationRecordData();
            int id;
            int.TryParse(debh, out id);
            displayInfoCommand.SingleListRationRecord.Id = id;
            displayInfoCommand.SingleListRationRecord.RaId = debh;
            displayInfoCommand.Execute();
            return displayInfoCommand.DisplayInfo;
        }
    }
}
