using System.IO;
using RaldaZa.QD2013.Model.ReadWrite;
using RaldaZa.QD2013.Model.ReadWrite.PkgProc;
using Xunit;

namespace RaldaZa.Tests
{
    public class ModelTests
    {
        [Fact]
        public void PkgCoderManage_EmptyDataComesBackAsGiven_UnknownDataGivesEmpty()
        {
            Assert.Null(PkgCoderManage.Pk("2001加密", null));
            Assert.Equal("", PkgCoderManage.UnPk("2001加密", ""));
            // Nothing was cached under this key name, so a miss yields an empty string, never the data.
            Assert.Equal(string.Empty, PkgCoderManage.Pk("2001加密", "abc"));
            Assert.Equal(string.Empty, PkgCoderManage.UnPk("20150608AES", "abc"));
        }

        [Fact]
        public void PkgProcessor_CurrentIsTheVersion15ProcessorAndLeavesTheStreamAlone()
        {
            PkgProcessor current = PkgProcessor.Current;
            Assert.IsType<PkgProc15>(current);
            Assert.NotSame(current, PkgProcessor.Current);
            Assert.IsType<DefaultPkgProc>(PkgProcessor.Default);
            var stream = new MemoryStream(new byte[] { 1, 2, 3 });
            current.P(stream);
            current.R(stream);
            Assert.Equal(new byte[] { 1, 2, 3 }, stream.ToArray());
        }

        [Fact]
        public void SeekPkgEnd_LeavesThePositionAtTheEndAndReturnsTheLength()
        {
            var stream = new MemoryStream(new byte[1024]);
            stream.Position = 10;
            Assert.Equal(1024L, stream.SeekPkgEnd());
            Assert.Equal(1024L, stream.Position);
        }
    }
}
