namespace QB.Model
{
    /// <summary>
    /// An item whose main-item flag (主要项目/主要材料) can be set: IsZY reads it, CanSetZY says whether
    /// it may be set, SetZY sets it.
    /// </summary>
    public interface ICanSetZY
    {
        bool IsZY { get; }

        bool CanSetZY();

        void SetZY(bool isZY);
    }
}
