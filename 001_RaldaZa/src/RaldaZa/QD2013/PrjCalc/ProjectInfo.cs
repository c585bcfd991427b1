namespace RaldaZa.QD2013.PrjCalc
{
    /// <summary>
    /// An object whose values the calculation reads as variables (the project's information).
    /// </summary>
    public interface ICalcedInformation
    {
        CalcedInfo CalcedInfo { get; }
    }

    /// <summary>
    /// The project's information (工程信息) as calculation variables, each under its name.
    /// </summary>
    public class ProjectInfo : ICalcedInformation
    {
        private readonly CalcedInfo _calcedInfo = new CalcedInfo();

        public CalcedInfo CalcedInfo
        {
            get { return _calcedInfo; }
        }
    }

    /// <summary>
    /// A cell area of the project's sheet (its value, Data).
    /// </summary>
    public class DocumentArea
    {
        public object Data { get; set; }
    }
}
