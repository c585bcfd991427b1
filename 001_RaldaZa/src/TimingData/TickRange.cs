/*
 * Holds a start and an end tick count as two private long fields.
 */
namespace TimingData
{
    internal class TickRange
    {
        private long startTicks;

        private long endTicks;
    }
}
