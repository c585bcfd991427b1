namespace QDInteface.Interface
{
    /// <summary>
    /// The automatic calculation of a document as its view drives it: open and close the run,
    /// keep the current row, read the target project cost.
    /// </summary>
    public interface IAutoCalcModel
    {
        double? TargetGcZj { get; }

        bool KeepCurRow { get; set; }

        void Open();

        void Close();
    }
}
