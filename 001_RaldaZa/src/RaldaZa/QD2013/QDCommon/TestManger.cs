using System.Diagnostics;

namespace RaldaZa.QD2013.QDCommon
{
    /// <summary>
    /// Times a step (TestBegin … TestEnd) and writes how long it took to the debug output.
    /// </summary>
    public static class TestManger
    {
        public static readonly StepTimer TestTime = new StepTimer();

        public class StepTimer
        {
            public Stopwatch TestBegin()
            {
                return Stopwatch.StartNew();
            }

            public void TestEnd(Stopwatch watch, string name)
            {
                watch.Stop();
                Debug.WriteLine(name + ": " + watch.ElapsedMilliseconds + " ms");
            }
        }
    }
}
