/*
 * xUnit tests that load readings from CSV text and from a fake device report, push them through a
 * separate SingleDataView, and check the text boxes of a shown Form1, found by the names
 * createGroupBox gives them. xUnit builds a new instance per test, so each test gets a fresh form
 * and temp file, which Dispose closes and deletes. The DR030_REPORT_FILE environment variable
 * points device reads at that temp file.
 */
using DosismessgeraetFormsApp.data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

namespace DosismessgeraetFormsApp.Tests
{
    public class SingleDataTests : IDisposable
    {
        private Form1 form = new Form1();
        private SingleDataReader reader = new SingleDataReader();
        private SingleDataView view = new SingleDataView();
        private string csvPath = Path.GetTempFileName();

        public SingleDataTests()
        {
            // Fixes number and date formats so that expected strings such as '12.5' and
            // '03/15/2026' hold on any machine.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            File.Delete(csvPath);
        }

        /// <summary>
        /// The session 1001 row is expected to be dropped, leaving sessions 1 and 2 and doses 12.5
        /// and 14.0.
        /// </summary>
        private const string fileWithEnvelope = "date, firmwareVersion, foilType, foilFactor, deviceFactor\n"
            + "03/15/2026 , 2.14 , 1 , 98 , 102\n"
            + "number, session, dose, temp, humid\n"
            + "0001 , 0001 , 12.5 , 21.3 , 40.2\n"
            + "0002 , 1001 , 99.9 , 22.0 , 42.0\n"
            + "0003 , 0002 , 14.0 , 21.8 , 41.0\n";

        // Two records, then 0xFF bytes as the device leaves them.
        private void useDeviceReport()
        {
            var report = Enumerable.Repeat((byte)0xFF, 1160).ToArray();
            // Copies 16 bytes, that is eight ushorts, giving two records of four values each. The
            // device test expects 1, 125, 213, 402 to come back as session 1 with dose 12.5, temp
            // 21.3 and humid 40.2, and number as the record index 0.
            Buffer.BlockCopy(new ushort[] { 1, 125, 213, 402, 2, 140, 218, 410 }, 0, report, 0, 16);
            File.WriteAllBytes(csvPath, report);
            Environment.SetEnvironmentVariable("DR030_REPORT_FILE", csvPath);
        }

        private static IEnumerable<string> points(DeviceData<SingleDataPoints> singleData)
        {
            // Default float formatting under the invariant culture prints 14f as '14', which is
            // why the device points read '14' and not '14.0'.
            return singleData.data.singleDataList.Select(point => string.Join(" ", point.number, point.session, point.dose, point.temp, point.humid));
        }

        private DeviceData<SingleDataPoints> saveAndReadBack(DeviceData<SingleDataPoints> singleData)
        {
            File.WriteAllText(csvPath, view.singleDataToCSV(singleData));
            return reader.loadSingleDataFromFile(csvPath);
        }

        private string[] texts(string groupBox, int firstTextBox, int count)
        {
            var result = new string[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = form.Controls[groupBox].Controls["textBox" + (firstTextBox + i)].Text;
            }
            return result;
        }

        [Fact]
        public void openFileShowsStatisticsAndGeneralWithoutSessionsOver1000()
        {
            File.WriteAllText(csvPath, fileWithEnvelope);

            var singleData = reader.loadSingleDataFromFile(csvPath);
            view.updateView(singleData);

            Assert.Equal(new[] { 1, 2 }, singleData.data.singleDataList.ConvertAll(point => point.session));
            // With doses 12.5 and 14.0 the mean is 13.25 and each squared deviation is 0.5625.
            // Their sum of 1.125 over n-1 = 1 gives a deviation of 1.06, and 1.06 / 13.25 gives
            // 0.08.
            Assert.Equal(new[] { "2", "12.5", "14.0", "13.25", "1.06", "0.08" }, texts("groupBox2", 4, 6));
            Assert.Equal(new[] { "03/15/2026", "2.14", "1 - clear", "98", "102" }, texts("groupBox4", 10, 5));
        }

        [Fact]
        public void fileWithoutEnvelopeLinesReadsItsRows()
        {
            File.WriteAllText(csvPath, "number, session, dose, temp, humid\n"
                + "0001 , 0007 , 12.5 , 21.3 , 40.2\n");

            Assert.Equal(new[] { "1 7 12.5 21.3 40.2" }, points(reader.loadSingleDataFromFile(csvPath)));
        }

        [Fact]
        public void singleDoseShowsZeroDeviationAndEmptyDataListLeavesStatisticFieldsBlank()
        {
            var singleData = new DeviceData<SingleDataPoints> { data = new SingleDataPoints { singleDataList = new List<SingleData> { new SingleData { dose = 5f } } } };
            view.updateView(singleData);
            // With one dose the deviation and coefficient are expected as 0.0; clearing the list
            // must then blank all six fields.
            Assert.Equal(new[] { "1", " 5.0", " 5.0", " 5.0", " 0.0", " 0.0" }, texts("groupBox2", 4, 6));
            singleData.data.singleDataList.Clear();
            view.updateView(singleData);

            Assert.Equal(new[] { "", "", "", "", "", "" }, texts("groupBox2", 4, 6));
        }

        [Fact]
        public void readDeviceShowsStatisticsOfItsRecordsAndClearsGeneral()
        {
            useDeviceReport();
            // Pre-filled so the test proves that a device reading clears the General fields rather
            // than leaving old text.
            form.Controls["groupBox4"].Controls["textBox10"].Text = "03/15/2026";

            var singleData = reader.loadSingleDataFromDevice();
            view.updateView(singleData);

            Assert.Equal(new[] { "0 1 12.5 21.3 40.2", "1 2 14 21.8 41" }, points(singleData));
            Assert.Equal(new[] { "2", "12.5", "14.0", "13.25", "1.06", "0.08" }, texts("groupBox2", 4, 6));
            Assert.Equal(new[] { "", "", "", "", "" }, texts("groupBox4", 10, 5));
        }

        [Fact]
        public void readDeviceWithoutDeviceThrowsDeviceAccessException()
        {
            // Without the report variable the reader must throw DeviceAccessException.
            Environment.SetEnvironmentVariable("DR030_REPORT_FILE", null);

            Assert.Throws<DeviceAccessException>(() => reader.loadSingleDataFromDevice());
        }

        [Fact]
        public void fileDataSavedAsCsvReadsBackToTheSameEnvelopeAndPoints()
        {
            File.WriteAllText(csvPath, fileWithEnvelope);
            var singleData = reader.loadSingleDataFromFile(csvPath);

            var readBack = saveAndReadBack(singleData);

            var envelope = singleData.envelope;
            // DataEnvelope has no Equals override, so its fields are compared as arrays of values.
            Assert.Equal(new object[] { envelope.date, envelope.firmwareVersion, envelope.foilType, envelope.foilFactor, envelope.deviceFactor },
                new object[] { readBack.envelope.date, readBack.envelope.firmwareVersion, readBack.envelope.foilType, readBack.envelope.foilFactor, readBack.envelope.deviceFactor });
            Assert.Equal(points(singleData), points(readBack));
        }

        [Fact]
        public void deviceDataSavedAsCsvHasNoEnvelopeLinesAndReadsBackToTheSamePoints()
        {
            useDeviceReport();
            var singleData = reader.loadSingleDataFromDevice();

            var readBack = saveAndReadBack(singleData);

            // The device data export has no envelope lines, so reading it back gives a null
            // envelope but the same points.
            Assert.DoesNotContain("date", view.singleDataToCSV(singleData));
            Assert.Null(readBack.envelope);
            Assert.Equal(points(singleData), points(readBack));
        }
    }
}
