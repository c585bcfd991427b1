
namespace RaldaZa.QD2013.Model
{
    public interface ITargetCalc
    {
        void Calc(Element element); 
    }

    public interface IBzSm
    {
        string DataAsRtf { get; set; }
        string TempleteDataAsRtf { get; set; }
    }

    public interface IUpdateBzSm
    {
        void UpdateBZSMRTF(IBzSm obj);
    }

    public interface IDoReportBzSm
    {
        bool DoReport(IBzSm obj,DoReportBzSmKind kind);
    }

}
