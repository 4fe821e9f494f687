/*
 * Round-trips each .prt record through a byte buffer: the header, the offset table, the test
 * arguments in both the 226-byte and the legacy 103-byte layouts, the extension block, the wave
 * data and its average, and the method, coordinate and version records. Each record is written at
 * an offset and read back from the same offset. SampleArgs gives one plausible argument record,
 * which the tests alter field by field to check that the readers reject bad values, and
 * AssertSameArgs compares the numeric fields. The static constructor registers the code-page
 * encodings before any test of the class runs.
 */
using System.Text;
using Xunit;

namespace GARNOMEX.Tests
{
    /// <summary>
    /// The records of a .prt file that the open-file and save jobs read and write: each is written into
    /// a buffer at an offset and read back field for field, as CAppFileController does.
    /// </summary>
    public class PrtRecordTests
    {
        /// <summary>
        /// On .NET Core and later, code-page encodings such as GB2312 are not available until this
        /// provider is registered, so the text fields could not be encoded without it.
        /// </summary>
        static PrtRecordTests()
        {
            // The program runs on .NET Framework, where GB2312 is built in.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// Each call returns a new instance, so a test may change fields freely. The values pass
        /// every check the rejection test probes: a preset length above 0 and below 1000, 3
        /// channels, and no negative filter.
        /// </summary>
        static TestArgs SampleArgs()
        {
            return new TestArgs
            {
                STRProjectName = "桥梁工程A", FPresetLength = 12.5f, I32PileDiameter = 800, I32DefaultWaveSpeed = 3800,
                I32HighPassFilter = 10, I32LowPassFilter = 2000, I32IsIntegrate = 1, I32SensorType = 2, I32E = 7,
                I32HeadPosition = 40, I32BottomPosition = 700, I32DefectLocation = 300, I32AutoSampleInterval = 1,
                FSampleInterval = 25f, FProbeCoefficient = 1.5f, I32SampleNumber = 3, I32SampleLength = 1024,
                STRRemark = "备注", Int32TestDate = 20240201, I32TransferMode = 1, FExponentialAmplificationLoc = 0.5f,
                STRPileID = "P-17"
            };
        }

        [Fact]
        public void FileHeaderAndArgsLocation_RoundTrip()
        {
            byte[] buffer = new byte[40];
            new FileHeader { STRFfileheader = "PRTFILEV1", I32Fileversion = 1042 }.WriteFile(ref buffer, 0);
            // The argument offset 34 is where the next test writes TestArgs, and 34 + 226 = 260,
            // the wave-data offset given here.
            new ArgsLocation { I32TestArgsIndex = 34, I32WaveDataIndex = 260, I32AnalyseResultIndex = 9000,
                I32TestMethodIndex = 9500, I32CoordinateIndex = 9508 }.WriteFile(ref buffer, 14);

            FileHeader header = new FileHeader();
            header.ReadFileHeader(buffer, 0);
            ArgsLocation location = new ArgsLocation();
            location.ReadArgsLocation(buffer, 14);

            Assert.Equal("PRTFILEV1", header.STRFfileheader);
            // STRFMiniVersion is never set on the written header, so the reader must produce it
            // from the bytes it reads; the test expects "1".
            Assert.Equal("1", header.STRFMiniVersion);
            Assert.Equal(1042, header.I32Fileversion);
            Assert.Equal(new[] { 34, 260, 9000, 9500, 9508 }, new[] { location.I32TestArgsIndex, location.I32WaveDataIndex,
                location.I32AnalyseResultIndex, location.I32TestMethodIndex, location.I32CoordinateIndex });
        }

        [Fact]
        public void TestArgs_226ByteLayout_RoundTrip()
        {
            TestArgs written = SampleArgs();
            byte[] buffer = new byte[300];
            written.WriteFile(ref buffer, 34);

            TestArgs read = new TestArgs();
            // The last argument is the record length the reader is allowed to use.
            Assert.True(read.ReadPRTTestArgs(buffer, 34, 226));

            AssertSameArgs(written, read);
            // The Chinese project name and remark check that multi-byte text comes back whole.
            Assert.Equal("桥梁工程A", read.STRProjectName);
            Assert.Equal("备注", read.STRRemark);
            Assert.Equal("P-17", read.STRPileID);
        }

        [Fact]
        public void TestArgs_Legacy103ByteLayout_RoundTrip()
        {
            TestArgs written = SampleArgs();
            written.STRProjectName = "A1";
            byte[] buffer = new byte[120];
            // At offset 5, the record covers bytes 5 to 107 of the 120-byte buffer, so bytes 108
            // to 119 must stay zero.
            written.WriteOldFile(ref buffer, 5);

            TestArgs read = new TestArgs();
            Assert.True(read.ReadOldPRTTestArgs(buffer, 5, 103));

            AssertSameArgs(written, read);
            Assert.Equal("A1", read.STRProjectName);
            Assert.Equal("备注", read.STRRemark);

            // A text longer than its 9 bytes is cut to whole characters that fit, so the pile ID
            // at 94 stays inside the 103 bytes.
            written.STRPileID = "桩号-123456";
            written.WriteOldFile(ref buffer, 5);
            // The ID "桩号-123456" takes 2+2+1+6 = 11 bytes in GB2312; cut to fit 9 bytes at offset
            // 94, it ends exactly at 103, so nothing past the record is touched.
            Assert.All(buffer[(5 + 103)..], b => Assert.Equal(0, b));
        }

        [Fact]
        public void TestArgs_RejectsImplausibleRecords()
        {
            // A zero preset length stops the 226-byte reader at once.
            TestArgs args = SampleArgs();
            args.FPresetLength = 0f;
            byte[] buffer = new byte[226];
            args.WriteFile(ref buffer, 0);
            // The same 226-byte buffer is reused below; each write overwrites the whole record.
            Assert.False(new TestArgs().ReadPRTTestArgs(buffer, 0, 226));

            // A negative filter is rejected too, after the fields before it were read.
            args = SampleArgs();
            args.I32LowPassFilter = -1;
            args.WriteFile(ref buffer, 0);
            TestArgs read = new TestArgs();
            Assert.False(read.ReadPRTTestArgs(buffer, 0, 226));
            // The high-pass value 10 was read before the reader stopped, so fields are filled in
            // order and the reader returns at the first bad one.
            Assert.Equal(10, read.I32HighPassFilter);

            // The legacy reader goes on after a length beyond 1000 m and then clears the record.
            args = SampleArgs();
            args.FPresetLength = 1500f;
            byte[] old = new byte[103];
            args.WriteOldFile(ref old, 0);
            read = new TestArgs();
            // Unlike the 226-byte reader, this reader reads on past the bad length and then zeroes
            // the record: the length reads back 0, and so does the later sample length.
            Assert.False(read.ReadOldPRTTestArgs(old, 0, 103));
            Assert.Equal(0f, read.FPresetLength);
            Assert.Equal(0, read.I32SampleLength);

            // and it allows 1 to 100 channels only.
            args = SampleArgs();
            args.I32SampleNumber = 0;
            args.WriteOldFile(ref old, 0);
            Assert.False(new TestArgs().ReadOldPRTTestArgs(old, 0, 103));
        }

        [Fact]
        public void TestArgs_ShortRecordKeepsTheFieldsBeyondIt()
        {
            byte[] buffer = new byte[226];
            SampleArgs().WriteFile(ref buffer, 0);

            // "old" is set in advance so the test can see whether the reader overwrote the pile
            // ID.
            TestArgs read = new TestArgs { STRPileID = "old" };
            // With a length of 176, the exponential-amplification field is read, while the pile
            // ID, which lies beyond 176 bytes, keeps its earlier value.
            Assert.True(read.ReadPRTTestArgs(buffer, 0, 176));

            Assert.Equal(0.5f, read.FExponentialAmplificationLoc);
            Assert.Equal("old", read.STRPileID);
        }

        [Fact]
        public void ExtendTestArgs_RoundTripAndRejection()
        {
            ExtendTestArgs written = new ExtendTestArgs
            {
                I32StackingWay = 1, ByteStackingFold = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 },
                I32PointSourceFrom = 120, BPointSourceDistance = 2, BTriggerChannel = 1, I32PileShape = 1,
                I32PileDiameterDiameter = 600, I32ConcreteGrade = 30, STRSerialNumber = "SN-0042", I32PileClasses = 2
            };
            byte[] buffer = new byte[100];
            written.WriteFile(ref buffer, 8);

            ExtendTestArgs read = new ExtendTestArgs();
            Assert.True(read.ReadExtendTestArgs(buffer, 8));
            Assert.Equal(written.ByteStackingFold, read.ByteStackingFold);
            Assert.Equal((120, 2, 1, 1, 600, 30, "SN-0042", 2), (read.I32PointSourceFrom, read.BPointSourceDistance,
                read.BTriggerChannel, read.I32PileShape, read.I32PileDiameterDiameter, read.I32ConcreteGrade,
                read.STRSerialNumber, read.I32PileClasses));

            // A pile shape beyond 10 marks the block as not written by this layout: it is cleared.
            written.I32PileShape = 11;
            written.WriteFile(ref buffer, 8);
            // read still held grade 30 from the first round trip, so the 0 below shows that
            // rejection clears the fields rather than leaving them untouched.
            Assert.False(read.ReadExtendTestArgs(buffer, 8));
            Assert.Equal(0, read.I32ConcreteGrade);
        }

        [Fact]
        public void TestData_RoundTripAndAverage()
        {
            TestData written = new TestData();
            written.LFATestData.Add(new[] { 1f, -2f, 3f, 4f });
            written.LFATestData.Add(new[] { 3f, 2f, 1f, 0f });
            written.LFATestData.Add(new[] { 0f, 0f, 0f, 0f });
            // 3 channels × 4 samples × 4-byte floats make 48 bytes, placed after a 16-byte offset,
            // for 64 bytes in all.
            byte[] buffer = new byte[4 * 12 + 16];
            written.WriteFile(ref buffer, 16, 3, 4);

            TestData read = new TestData();
            read.ReadPRTTestData(buffer, 16, 3, 4);
            Assert.Equal(written.LFATestData, read.LFATestData);
            // The all-zero third channel is flagged false, and the two with data are flagged true.
            Assert.Equal(new[] { true, true, false }, read.LSTBIsChNum);

            byte[] average = new byte[16];
            // Only the first 2 channels are averaged: (1+3)/2 = 2, (−2+2)/2 = 0, (3+1)/2 = 2,
            // (4+0)/2 = 2, written as one channel of 4 samples.
            written.WriteAveFile(ref average, 0, 2, 4);
            TestData mean = new TestData();
            mean.ReadPRTTestData(average, 0, 1, 4);
            Assert.Equal(new[] { 2f, 0f, 2f, 2f }, mean.LFATestData[0]);
        }

        [Fact]
        public void TestMethodAndCoordinate_RoundTrip()
        {
            byte[] buffer = new byte[30];
            new TestMethod { I32MmeasurementModel = 2, STRVersionMessage = "V1.2" }.WriteFile(ref buffer, 0);
            new Coordinate { Flongitude = 114.25f, Fdimensionality = 30.5f }.WriteFile(ref buffer, 8);
            // WriteVersionFile is called on an empty TestMethod, yet the read-back text equals
            // myAppVersionInfo.AppVersion, so the written version comes from the application, not
            // from the instance.
            new TestMethod().WriteVersionFile(ref buffer, 16);

            TestMethod method = new TestMethod();
            method.ReadTestMethod(buffer, 0);
            Coordinate coordinate = new Coordinate();
            coordinate.ReadTestMethod(buffer, 8);
            TestMethod version = new TestMethod();
            version.ReadVersion(buffer, 16);

            Assert.Equal((2, "V1.2"), (method.I32MmeasurementModel, method.STRVersionMessage));
            Assert.Equal((114.25f, 30.5f), (coordinate.Flongitude, coordinate.Fdimensionality));
            Assert.Equal(myAppVersionInfo.AppVersion, version.STRVersionMessage);
        }

        /// <summary>
        /// Compares the numeric fields in three tuples; each caller checks the text fields itself.
        /// </summary>
        static void AssertSameArgs(TestArgs expected, TestArgs actual)
        {
            Assert.Equal(
                (expected.FPresetLength, expected.I32PileDiameter, expected.I32DefaultWaveSpeed, expected.I32HighPassFilter,
                 expected.I32LowPassFilter, expected.I32IsIntegrate, expected.I32SensorType, expected.I32E),
                (actual.FPresetLength, actual.I32PileDiameter, actual.I32DefaultWaveSpeed, actual.I32HighPassFilter,
                 actual.I32LowPassFilter, actual.I32IsIntegrate, actual.I32SensorType, actual.I32E));
            Assert.Equal(
                (expected.I32HeadPosition, expected.I32BottomPosition, expected.I32DefectLocation, expected.I32AutoSampleInterval,
                 expected.FSampleInterval, expected.FProbeCoefficient, expected.I32SampleNumber, expected.I32SampleLength),
                (actual.I32HeadPosition, actual.I32BottomPosition, actual.I32DefectLocation, actual.I32AutoSampleInterval,
                 actual.FSampleInterval, actual.FProbeCoefficient, actual.I32SampleNumber, actual.I32SampleLength));
            Assert.Equal(
                (expected.Int32TestDate, expected.I32TransferMode, expected.FExponentialAmplificationLoc),
                (actual.Int32TestDate, actual.I32TransferMode, actual.FExponentialAmplificationLoc));
        }
    }
}
