using System;

namespace RaldaZa.QD2013.QdViewShare.问题分析.Actions
{
    /// <summary>
    /// Marks a time the templates are being read (the template mend reads them while it marks them); nothing else
    /// writes templates meanwhile in this program, so the mark only counts.
    /// </summary>
    public static class TemplateMonitor
    {
        private static int readers;

        public static bool IsReading
        {
            get { return readers > 0; }
        }

        public static IDisposable BeginRead()
        {
            readers++;
            return new ReadMark();
        }

        private sealed class ReadMark : IDisposable
        {
            private bool disposed;

            public void Dispose()
            {
                if (disposed)
                    return;
                disposed = true;
                readers--;
            }
        }
    }
}
