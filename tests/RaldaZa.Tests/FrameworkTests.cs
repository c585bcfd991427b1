/*
 * Tests framework helpers by calling each class directly with small literal inputs and checking
 * the result. Covered are the formula engine, variable substitution in text, an xml
 * bill-of-quantities reader, a stream that reports read progress, ini files, password and
 * signature checks, number and string helpers, hashing, zip handling, serializers and the header
 * of an encrypted file. Each test that creates files in the temp folder deletes them in a finally
 * block. Small nested types serve as fixtures: an enum with one description, sample records for
 * the serializers, a record that logs serializer callbacks, and a listing-property store that
 * returns one fixed property.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RaldaZa.Framework.Extension;
using Xunit;

namespace RaldaZa.Tests
{
    public class FrameworkTests
    {
        [Fact]
        public void SimpleExpression_ListsAndReplacesVariables_ButNotReservedNames()
        {
            const string text = "${a.b}+${year}*${c}";
            // GetVarsEx leaves out ${year}, so year is treated as a reserved name and not as a
            // variable.
            Assert.Equal(new[] { "a.b", "c" }, text.GetVarsEx().ToArray());
            // The callback sets value to null and returns false for c. The expected result shows
            // c's placeholder removed anyway, while ${year} stays as written.
            var result = text.ReplaceVarEx((string name, ref string value) => { value = name == "a.b" ? "2" : null; return value != null; });
            Assert.Equal("2+${year}*", result);
        }

        [Fact]
        public void CalcEngine_EvaluatesFormulaWithVariablesAndFunctions()
        {
            var ce = new CalcEngine.CalcEngine();
            ce.Variables["长"] = 2.5;
            ce.Variables["宽"] = 1.25;
            // A leading = is accepted and power binds before multiplication: 7^2 = 49, and 49 × 2
            // = 98.
            Assert.Equal(98.0, ce.Evaluate("=2*(3+4)^2"));
            // 2.5 × 1.25 = 3.125, which rounds to 3.1; variable names need not be Latin.
            Assert.Equal(3.1, ce.Evaluate("ROUND(长*宽, 1)"));
            Assert.Equal(10.0, ce.Evaluate("IF(长 >= 2, MAX(1, 10, 3), 0)"));
            // String comparison with = is expected to ignore case.
            Assert.Equal(true, ce.Evaluate("\"abc\" = \"ABC\""));
        }

        [Fact]
        public void CalcEngine_CachedExpressionReadsTheVariableWhenEvaluated()
        {
            var ce = new CalcEngine.CalcEngine();
            ce.Variables["a"] = 1.0;
            Assert.Equal(12.0, ce.Evaluate("a + 11"));
            ce.Variables["a"] = 5.0;
            // The same text may reuse a cached parse, yet it must see a = 5 and give 16. Variables
            // are therefore read when the formula is evaluated, not when it is parsed.
            Assert.Equal(16.0, ce.Evaluate("a + 11"));
        }

        [Fact]
        public void CalcEngine_RoundsHalfAwayFromZeroAsWrittenInDecimal()
        {
            var ce = new CalcEngine.CalcEngine();
            // 2.675 has no exact double value, yet 2.68 is expected, as the decimal text reads.
            // Halves round away from zero (-2.5 to -3), negative digits round to hundreds (1249 to
            // 1200), and ROUNDUP moves away from zero (-1.21 to -1.3).
            Assert.Equal(2.68, ce.Evaluate("ROUND(2.675, 2)"));
            Assert.Equal(-3.0, ce.Evaluate("ROUND(-2.5)"));
            Assert.Equal(1200.0, ce.Evaluate("ROUND(1249, -2)"));
            Assert.Equal(-1.3, ce.Evaluate("ROUNDUP(-1.21, 1)"));
        }

        [Fact]
        public void CalcEngine_FollowsTheCultureSeparators()
        {
            // de-DE writes decimals with a comma and separates arguments with its ListSeparator,
            // so 1,5 and 2,5 parse as numbers and MAX returns 2.5.
            var ce = new CalcEngine.CalcEngine { CultureInfo = new CultureInfo("de-DE") };
            Assert.Equal(2.5, ce.Evaluate("MAX(1,5" + ce.CultureInfo.TextInfo.ListSeparator + "2,5)"));
        }

        [Fact]
        public void CalcEngine_UnaryMinusBindsTighterThanPowerAndQuotesEscape()
        {
            var ce = new CalcEngine.CalcEngine();
            // -2^2 gives 4, so the minus applies to 2 before the power. Backslash is integer
            // division (7 \ 3 = 2), and a doubled quote inside a string stands for one quote.
            Assert.Equal(4.0, ce.Evaluate("-2^2"));
            Assert.Equal(2.0, ce.Evaluate("7 \\ 3"));
            Assert.Equal("a\"b", ce.Evaluate("\"a\"\"b\""));
        }

        /// <summary>
        /// Each formula is malformed in one way: an unclosed bracket, a missing operand, an unknown
        /// name, a wrong argument count, an unclosed string or an unknown operator. Parse must
        /// throw for each.
        /// </summary>
        [Theory]
        [InlineData("(1+2")]
        [InlineData("1+")]
        [InlineData("unknown*2")]
        [InlineData("ROUND(1,2,3)")]
        [InlineData("\"open")]
        [InlineData("2 # 3")]
        public void CalcEngine_RejectsMalformedFormulas(string formula)
        {
            var ce = new CalcEngine.CalcEngine();
            Assert.ThrowsAny<Exception>(() => ce.Parse(formula));
        }

        [Fact]
        public void CalcEngine_OptimizedAndPlainParsesAgree()
        {
            // With caching off, each Parse builds a fresh tree. Both the optimized and the plain
            // tree must give 3 × (2 + 3) − (−1) = 16.
            var ce = new CalcEngine.CalcEngine { CacheExpressions = false };
            ce.Variables["x"] = 3.0;
            var optimized = ce.Parse("x * (2 + 3) - -1").Evaluate();
            ce.OptimizeExpressions = false;
            Assert.Equal(optimized, ce.Parse("x * (2 + 3) - -1").Evaluate());
            Assert.Equal(16.0, optimized);
        }

        [Fact]
        public void CalcElementAccessor_ConvertsToTheElementType()
        {
            var numbers = new int[2];
            // 2.5 stored into an int element reads back as 2. 300 does not fit an sbyte, so the
            // conversion throws OverflowException instead of wrapping.
            new CalcEngine.CalcElementAccessor(numbers, 1).SetValue(2.5);
            Assert.Equal(2, numbers[1]);
            Assert.Throws<OverflowException>(() => new CalcEngine.CalcElementAccessor(new sbyte[1], 0).SetValue(300));
        }

        [Fact]
        public void Qd08FileType_ReadsItemsWithTheirQuotasAndCharacteristics()
        {
            // The item has three quotas with quantities 3, 0 and 2, and three characteristics with
            // the middle one empty. Only two entries of each are expected back, so the
            // zero-quantity quota and the empty characteristic are left out.
            const string xml = "<gc><info><gclx><dwgc><qdxm><qd><bm>010101001</bm><mc>挖土方</mc><dw>m3</dw><sl>12.5</sl>"
                + "<dexm><de><bm>1-1</bm><mc>人工挖土</mc><sl>3</sl></de><de><bm>1-2</bm><sl>0</sl></de><de><bm>1-3</bm><sl>2</sl></de></dexm>"
                + "<tzs><tz><xm><mc>土类</mc><nr>三类土</nr></xm></tz><tz/><tz><xm><mc>深度</mc><nr>2m</nr></xm></tz></tzs>"
                + "</qd></qdxm></dwgc></gclx></info></gc>";
            // Encoding.Unicode gives UTF-16 bytes with no byte order mark and no declaration, and
            // Load must still read them.
            var gc = new RaldaZa.Framework.GcFindEngine.Qd08FileType().Load(new MemoryStream(Encoding.Unicode.GetBytes(xml)));

            var qd = Assert.Single(gc.QdItems);
            Assert.Equal("010101001", qd.Bm);
            Assert.Equal(12.5, qd.Sl);
            Assert.Equal("0,2", qd.DeItems.GetLines());
            Assert.Equal("土类,深度", qd.TzItems.GetLines());
        }

        [Fact]
        public void Qd08FileType_ReadsAUtf8File()
        {
            const string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><gc><info><gclx><dwgc><qdxm><qd><bm>010101001</bm><mc>挖土方</mc><sl>12.5</sl>"
                + "</qd></qdxm></dwgc></gclx></info></gc>";
            // The same item written as UTF-8 bytes with an utf-8 declaration must be read alike.
            var gc = new RaldaZa.Framework.GcFindEngine.Qd08FileType().Load(new MemoryStream(Encoding.UTF8.GetBytes(xml)));

            var qd = Assert.Single(gc.QdItems);
            Assert.Equal("010101001", qd.Bm);
            Assert.Equal(12.5, qd.Sl);
        }

        [Fact]
        public void ReadProgressStream_ReportsEachNewPercentOnce()
        {
            var percents = new List<int>();
            // 200 zero bytes are read 25 at a time. The percent is bytes read over 200, truncated,
            // so 25 bytes give 12 and 75 give 37. One event fires per new value, eight in all.
            var stream = new RaldaZa.Framework.Serialization.ReadProgressStream(new MemoryStream(new byte[200]));
            stream.ProgressChanged += (s, e) => percents.Add(e.ProgressPercentage);
            var buffer = new byte[50];
            while (stream.Read(buffer, 0, 25) > 0)
            {
            }
            Assert.Equal(new[] { 12, 25, 37, 50, 62, 75, 87, 100 }, percents);
            // The wrapper only reads, so Write throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => stream.Write(buffer, 0, 1));
        }

        /// <summary>
        /// The .ini extension selects the Windows form (IsWindows) and .cxr the other form. Both
        /// must write, read and erase the same way.
        /// </summary>
        [Theory]
        [InlineData(".ini")]
        [InlineData(".cxr")]
        public void IniFile_WritesReadsAndErasesInBothForms(string extension)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            try
            {
                var ini = new RaldaZa.Framework.Core.Inifile.IniFile(file);
                Assert.Equal(extension == ".ini", ini.IsWindows);
                Assert.True(ini.WriteString("Main", "Path", "C:\\a=b"));
                Assert.True(ini.WriteString("Main", "Count", "3"));
                // Path is written a second time. The new value replaces the old one in its place,
                // so ReadSection still lists Path before Count.
                Assert.True(ini.WriteString("Main", "Path", "D:\\x"));
                Assert.True(ini.WriteString("Other", "Key", "v"));

                // A second instance on the same path reads what the first one wrote to the file.
                var again = new RaldaZa.Framework.Core.Inifile.IniFile(file);
                Assert.Equal("D:\\x", again.ReadString("Main", "Path", "none"));
                Assert.Equal(new[] { "Path=D:\\x", "Count=3" }, again.ReadSection("Main"));
                Assert.Equal(new[] { "Main", "Other" }, again.ReadSections());
                // A key that is not present returns the given default.
                Assert.Equal("none", again.ReadString("Main", "Missing", "none"));

                again.DeleteKey("Main", "Path");
                again.EraseSection("Other");
                Assert.Equal(new[] { "Count=3" }, again.ReadSection("Main"));
                Assert.Equal(new[] { "Main" }, again.ReadSections());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void RcCryptInfo_AcceptsOnlyThePasswordItWasGiven()
        {
            var info = new RaldaZa.Framework.Core.RcCryptInfo();
            info.SetPwd("密码123", 2);
            Assert.Equal(2, info.RcType);
            Assert.True(info.CheckPwd("密码123"));
            Assert.False(info.CheckPwd("密码124"));
            Assert.False(info.CheckPwd(""));
            // A new instance never given a password rejects it.
            Assert.False(new RaldaZa.Framework.Core.RcCryptInfo().CheckPwd("密码123"));
        }

        [Fact]
        public void GListToShijin_KeepsTheTopValueOfEachBandInThatBand()
        {
            // The expected values are 99 to 11, 199 to 23, both 200 and 1099 to 111, and 11199 to
            // the written-out sum 456.
            Assert.Equal(11, RaldaZa.Framework.Core.GList<object>.ToShijin(99));
            Assert.Equal(23, RaldaZa.Framework.Core.GList<object>.ToShijin(199));
            Assert.Equal(111, RaldaZa.Framework.Core.GList<object>.ToShijin(200));
            Assert.Equal(111, RaldaZa.Framework.Core.GList<object>.ToShijin(1099));
            Assert.Equal(3 * 11 + 2 * 100 + 23 + 2 * 100, RaldaZa.Framework.Core.GList<object>.ToShijin(11199));
        }

        /// <summary>
        /// Misplaced commas are dropped and the whole part is regrouped by thousands. A trailing
        /// point is kept, and a lone minus comes back unchanged.
        /// </summary>
        [Theory]
        [InlineData("1234567", "1,234,567")]
        [InlineData("1,2345.50", "12,345.50")]
        [InlineData("-9876.", "-9,876.")]
        [InlineData("-", "-")]
        public void SepNumToString_GroupsTheWholePartAndKeepsTheFractionAsTyped(string typed, string shown)
        {
            var old = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Invariant culture fixes the comma as the group separator and the point as the
            // decimal separator. Restoring the old culture in finally keeps other tests on theirs.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal(shown, RaldaZa.Framework.UIBase.SepNumToString.Convert(typed, "#,0"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = old;
            }
        }

        [Fact]
        public void CnMath_RoundsHalvesToEven()
        {
            // The default keeps two digits and halves go to the even neighbour: 0.125 becomes 0.12
            // and 2.675 becomes 2.68. The decimal case passes because decimal equality ignores
            // trailing zeros.
            Assert.Equal(0.12, RaldaZa.Framework.Extension.CnMath.Round(0.125));
            Assert.Equal(2.68, RaldaZa.Framework.Extension.CnMath.Round(2.675, 2));
            Assert.Equal(2.5m, RaldaZa.Framework.Extension.CnMath.Round(2.5000m, 3));
        }

        [Fact]
        public void FileOperate_HashesAFileAsItsBytes()
        {
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, Encoding.ASCII.GetBytes("abc"));
                // The expected text is the lower-case hex MD5 of the three bytes abc, and the
                // stream and array overloads must agree.
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72", RaldaZa.BinarySerializer.FileOperate.GetFileMD5(file));
                Assert.Equal(RaldaZa.BinarySerializer.FileOperate.ComputeMD5(new MemoryStream(Encoding.ASCII.GetBytes("abc"))),
                    RaldaZa.BinarySerializer.FileOperate.ComputeMD5(Encoding.ASCII.GetBytes("abc")));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void FileOperate_TellsAZipStreamByItsHeaderAndKeepsThePosition()
        {
            var notZip = new MemoryStream(Encoding.ASCII.GetBytes("PK but not a zip archive at all"));
            // Text that only starts like a zip signature is rejected, and the check puts the
            // stream back at position 0.
            Assert.False(RaldaZa.BinarySerializer.FileOperate.IsZipFile(notZip));
            Assert.Equal(0, notZip.Position);

            var header = new byte[] { 0x50, 0x4b, 0x03, 0x04, 0x14, 0x00, 0x00, 0x00, 0x08, 0x00 };
            var zip = new MemoryStream(header.Concat(new byte[20]).ToArray());
            // The ten header bytes followed by 20 zeros are accepted. The array overload rejects
            // the same header followed by only 5 bytes.
            Assert.True(RaldaZa.BinarySerializer.FileOperate.IsZipFile(zip));
            var tooShort = header.Concat(new byte[5]).ToArray();
            Assert.False(RaldaZa.BinarySerializer.FileOperate.IsZipFile(ref tooShort));
        }

        [Fact]
        public void JjSeUtils_VerifiesOnlyTheUpperCaseSignOfTheSameText()
        {
            // The signature is 32 characters long. DefaultVerify accepts only its upper-case form
            // for the exact signed text, and rejects changed text, lower case and null.
            var sign = RaldaZa.Secure.JjSeUtils.DefaultSign("工程A|100.5");
            Assert.Equal(32, sign.Length);
            Assert.True(RaldaZa.Secure.JjSeUtils.DefaultVerify("工程A|100.5", sign.ToUpperInvariant()));
            Assert.False(RaldaZa.Secure.JjSeUtils.DefaultVerify("工程A|100.6", sign.ToUpperInvariant()));
            Assert.False(RaldaZa.Secure.JjSeUtils.DefaultVerify("工程A|100.5", sign.ToLowerInvariant()));
            Assert.False(RaldaZa.Secure.JjSeUtils.DefaultVerify("工程A|100.5", null));
        }

        [Fact]
        public void ReverseTransfer_SplitsRulesAndPicksTheParametersOfTheFirstWord()
        {
            var matching = new RaldaZa.QdParametric.ReverseTransfer.ConvertMatching();
            // A rule is split on spaces for a non-empty first word. A $-prefixed rule or an empty
            // word yields nothing.
            Assert.Equal(new[] { "厚度", "宽度" }, matching.GetRegulars("墙", "厚度 宽度"));
            Assert.Empty(matching.GetRegulars("墙", "$a:1"));
            Assert.Empty(matching.GetRegulars("", "厚度"));

            var result = new RaldaZa.QdParametric.ReverseTransfer.ConvertResult();
            var words = new Dictionary<string, List<string>> { { "Thick", new List<string> { " 240 ", "120" } } };
            // Listed values come back trimmed and a missing key returns itself. A null key gives
            // PrptConf, while an empty dictionary gives null.
            Assert.Equal(new[] { "240", "120" }, result.GetParams(words, "Thick"));
            Assert.Equal(new[] { "Width" }, result.GetParams(words, "Width"));
            Assert.Equal(new[] { "PrptConf" }, result.GetParams(words, null));
            Assert.Null(result.GetParams(new Dictionary<string, List<string>>(), "Thick"));
        }

        /// <summary>
        /// Unit carries a description and Total only its name, so EnumDescParse is tried by
        /// description, by name and on an unknown text that falls back to the default.
        /// </summary>
        private enum PriceKind
        {
            [System.ComponentModel.Description("综合单价")]
            Unit,
            Total,
        }

        [Fact]
        public void StringExtension_ReversesAndParsesEnumDescriptions()
        {
            Assert.Equal("价单合综", RaldaZa.Framework.Extension.StringExtension.Reverse("综合单价"));
            Assert.Equal(PriceKind.Unit, RaldaZa.Framework.Extension.StringExtension.EnumDescParse("综合单价", PriceKind.Total));
            Assert.Equal(PriceKind.Total, RaldaZa.Framework.Extension.StringExtension.EnumDescParse("Total", PriceKind.Unit));
            Assert.Equal(PriceKind.Total, RaldaZa.Framework.Extension.StringExtension.EnumDescParse("未知", PriceKind.Total));
        }

        [Fact]
        public void StringExtension_ComparesVersionsByTheirFirstDifferentPart()
        {
            // Versions are compared part by part. 16.3 beats 16.2.5 at the second part, and 16.2
            // is below 16.2.5 because it runs out of parts first.
            Assert.Equal(1, "1.0.0".CompareVerStr("0.9.9"));
            Assert.Equal(1, "16.3".CompareVerStr("16.2.5"));
            Assert.Equal(-1, "16.2".CompareVerStr("16.2.5"));
        }

        [Fact]
        public void StringExtension_CompressZlib_IsReadBackByDecompressZlib()
        {
            var packed = "综合单价 12.50".CompressZlib();
            Assert.Equal("综合单价 12.50", packed.DecompressZlib());
        }

        [Fact]
        public void ZipHelper_CreateZip_PacksEveryFileOfTheFolderTree_WithTheirCrc()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zh" + Guid.NewGuid().ToString("N"));
            string zipPath = dir + ".zip";
            // sub holds a binary file and empty holds nothing. Only files become entries, so two
            // are expected and no entry names empty.
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            Directory.CreateDirectory(Path.Combine(dir, "empty"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "工程 a");
            File.WriteAllBytes(Path.Combine(dir, "sub", "b.bin"), new byte[] { 1, 2, 3, 0, 255 });
            try
            {
                RaldaZa.Framework.Core.YJBA.ZipHelper.CreateZip(dir, zipPath);
                using (var zip = new RaldaZa.Framework.Core.Zip.Zip.ZipFile(zipPath))
                {
                    var entries = zip.ToList();
                    Assert.Equal(2, entries.Count);
                    var b = entries.Single(e => e.Name.EndsWith("b.bin"));
                    var content = new MemoryStream();
                    b.Extract(content);
                    Assert.Equal(new byte[] { 1, 2, 3, 0, 255 }, content.ToArray());
                    // The stored CRC must equal one computed over the extracted bytes.
                    Assert.Equal(RaldaZa.Framework.Core.Zip.Crc32.Compute(content.ToArray()), b.Crc);
                    Assert.DoesNotContain(entries, e => e.Name.Contains("empty"));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
                File.Delete(zipPath);
            }
        }

        [Fact]
        public void ZipHelper_CreateZip_MissingFolderOrEmptyPathThrows()
        {
            string zipPath = Path.Combine(Path.GetTempPath(), "zh" + Guid.NewGuid().ToString("N") + ".zip");
            try
            {
                Assert.Throws<DirectoryNotFoundException>(() => RaldaZa.Framework.Core.YJBA.ZipHelper.CreateZip(zipPath + ".none", zipPath));
                // A missing folder throws DirectoryNotFoundException, but an empty path throws
                // IndexOutOfRangeException.
                Assert.Throws<IndexOutOfRangeException>(() => RaldaZa.Framework.Core.YJBA.ZipHelper.CreateZip("", zipPath));
            }
            finally
            {
                File.Delete(zipPath);
            }
        }

        /// <summary>
        /// Every lookup returns the same single property, Thickness with expression Thickness,
        /// whatever the code or condition. The analyser's result therefore depends only on the
        /// feature text.
        /// </summary>
        private sealed class QdtzListingProperties : RaldaZa.QdParametric.IListingPropertyStore
        {
            public IEnumerable<RaldaZa.QdParametric.ListingProperty> GetProperties(string qdybh) { return Find(null); }

            public IEnumerable<RaldaZa.QdParametric.ListingProperty> Find(string sqlConditions)
            {
                return new[] { new RaldaZa.QdParametric.ListingProperty { Name = "Thickness", Exp = "Thickness" } };
            }

            public void Reload() { }
        }

        [Fact]
        public void QdtzAnalyser_MapsTheParametersOfStoredExpressionsToTheFeatureText()
        {
            var analyser = new RaldaZa.QdParametric.DefaultQdtzAnalyser(new QdtzListingProperties(), new RaldaZa.QdParametric.VarService());

            // The whole feature text 240mm is expected to become the Thickness value.
            var result = analyser.Analyze(new RaldaZa.QdParametric.QdtzAnalyseContext("010401001", "240mm"));

            Assert.True(result.Success);
            Assert.Equal("240mm", result.Properties["Thickness"]);
        }

        public enum SampleKind { None, Ration, Material }

        /// <summary>
        /// Has string, int, decimal and enum members, so the xml round trip checks each kind of
        /// value.
        /// </summary>
        public class SampleRecord
        {
            public string Name { get; set; }
            public int Count { get; set; }
            public decimal Price { get; set; }
            public SampleKind Kind { get; set; }
        }

        [Fact]
        public void XDocSerializer_WritesAnObjectToXmlAndReadsItBack()
        {
            var record = new SampleRecord { Name = "砂浆 M5", Count = 12, Price = 3.25m, Kind = SampleKind.Material };
            string xml = RaldaZa.Framework.Core.XDocSerializerUtils.XWriteToString(record);
            var copy = (SampleRecord)RaldaZa.Framework.Core.XDocSerializerUtils.XReadFromString(xml, false, typeof(SampleRecord));
            Assert.Equal("砂浆 M5", copy.Name);
            Assert.Equal(12, copy.Count);
            Assert.Equal(3.25m, copy.Price);
            Assert.Equal(SampleKind.Material, copy.Kind);

            // The root is told before and after, and no reading mark is left behind.
            var aop = new SampleAopRecord { Name = "x" };
            // Seen is not serialized, so each object's list holds only its own calls: the source
            // logs writing and the copy logs reading. Both show the in-progress flag as true
            // during the calls.
            var aopCopy = (SampleAopRecord)RaldaZa.Framework.Core.XDocSerializerUtils.XReadFromString(
                RaldaZa.Framework.Core.XDocSerializerUtils.XWriteToString(aop), false, typeof(SampleAopRecord));
            Assert.Equal(new[] { "BeforeSerialize:True", "AfterSerialize:True" }, aop.Seen.ToArray());
            Assert.Equal(new[] { "BeforeDeSerialize:True", "AfterDeSerialize:True" }, aopCopy.Seen.ToArray());
            Assert.Equal("x", aopCopy.Name);
            // Once both calls return, the static in-progress flag must be false again.
            Assert.False(RaldaZa.Framework.Serialization.XDocSerializer.IsSerializeringOrDeSerializering);
        }

        [Fact]
        public void SaveHelper_SavesAListAndReadsItsItemsBack()
        {
            var list = new List<SampleRecord> { new SampleRecord { Name = "a", Count = 1 }, new SampleRecord { Name = "b", Count = 2 } };
            var stream = new MemoryStream();
            // Both calls return true on success; the items must come back in their saved order.
            Assert.True(RaldaZa.SaveHelper.ToStream(list, stream));
            stream.Position = 0;
            var copy = new List<SampleRecord>();
            Assert.True(RaldaZa.SaveHelper.FromStream(stream, copy));
            Assert.Equal(new[] { "a:1", "b:2" }, copy.Select(x => x.Name + ":" + x.Count).ToArray());
        }

        [Fact]
        public void CryptedFileHeader_IsReadBackAndChecksThePassword()
        {
            var stream = new MemoryStream();
            // The stream is laid out as an encrypted file: the packet start mark, the bencoded
            // crypt info at Sample level, the end-dictionary marker, then one payload byte '<'.
            RaldaZa.Framework.Core.Security.BencodeUtils.MarkPacketStart(stream, RaldaZa.Framework.Core.Security.KeyHeader.Version);
            byte[] info = RaldaZa.Framework.Core.Security.NvBencodingParser.Encode(new RaldaZa.Framework.Core.RcCryptInfo("pw-123", RaldaZa.Framework.Core.RcCryptLv.Sample));
            stream.Write(info, 0, info.Length);
            stream.WriteByte(RaldaZa.Framework.Core.Security.NvBencodingParser.NvBencodingMarker.EndDictionary);
            stream.WriteByte((byte)'<');
            stream.Position = 0;

            // Reading the header must stop right after the marker, so the next byte read is '<'.
            var header = new RaldaZa.Framework.Core.Security.KeyHeader(stream);
            Assert.True(header.IsCryption);
            Assert.Equal('<', (char)stream.ReadByte());
            Assert.True(header.GetCryptInfo().CheckPwd("pw-123"));
            Assert.False(header.GetCryptInfo().CheckPwd("pw-124"));

            // A plain stream is left where it was.
            var plain = new MemoryStream(Encoding.UTF8.GetBytes("d3:abc"));
            // Text without the packet mark is not taken as a header. The stream stays at 0 and the
            // crypt info is empty.
            var plainHeader = new RaldaZa.Framework.Core.Security.KeyHeader(plain);
            Assert.False(plainHeader.IsCryption);
            Assert.Equal(0, plain.Position);
            Assert.True(plainHeader.GetCryptInfo().IsEmpty());
        }

        /// <summary>
        /// Records each serializer callback together with the static in-progress flag. Seen is
        /// marked XmlIgnore, so the record is neither written nor read back.
        /// </summary>
        public class SampleAopRecord : RaldaZa.Framework.Serialization.ISerializerAop
        {
            public string Name { get; set; }

            [System.Xml.Serialization.XmlIgnore]
            public List<string> Seen = new List<string>();

            public void DoSerializeOn(RaldaZa.Framework.Serialization.SerializerAopState state)
            {
                Seen.Add(state + ":" + RaldaZa.Framework.Serialization.XDocSerializer.IsSerializeringOrDeSerializering);
            }
        }
    }
}
