/*
 * Loads single dose readings either from the device through a native library or from a CSV file,
 * and wraps them with an optional metadata envelope. Device reads decode a fixed binary buffer.
 * File reads split delimited text on the current culture's list separator, with an optional
 * metadata block first. Both paths pass the records through the same session filter and then
 * through createEnvelope, so data is never null. The envelope is null for device reads and for
 * files without a metadata block.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using DosismessgeraetFormsApp.data;
using Microsoft.VisualBasic.FileIO;

namespace DosismessgeraetFormsApp
{
    /// <summary>
    /// Raised by loadSingleDataFromDevice when the native call returns -1.
    /// </summary>
    class DeviceAccessException : Exception
    {
        public DeviceAccessException()
        {
        }

        public DeviceAccessException(string message)
            : base(message)
        {
        }

        public DeviceAccessException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    class SingleDataReader
    {
        [DllImport("doseReaderDR030DLL.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int getSingleReport(Byte[] buffer, ref int read_count);

        /// <summary>
        /// Records whose session number is above this value are dropped; a two-byte session value
        /// can reach 65535.
        /// </summary>
        private int maxSessionThreshold = 1000;

        public DeviceData<SingleDataPoints> loadSingleDataFromDevice()
        {
            Console.WriteLine("Reading single data");

            byte[] buffer = new byte[1160];
            int byte_count = 0;
            // Only a return code of -1 counts as failure; byte_count is logged, but the buffer is
            // decoded in full either way.
            int rc = getSingleReport(buffer, ref byte_count);
            Console.WriteLine("Return code is {0}.", rc);
            Console.WriteLine("Received byte count is {0}.", byte_count);
            if (rc == -1)
            {
                throw new DeviceAccessException("Device could not be accessed for reading single data.");
            }
            return parseSingleData(buffer);
        }

        public DeviceData<SingleDataPoints> loadSingleDataFromFile(string filePath)
        {
            List<SingleData> singleDataList = new List<SingleData>() ;
            DataEnvelope dataEnvelope = null;

            using (TextFieldParser parser = new TextFieldParser(filePath))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(Utils.getListSeparator());
                // The first line is always consumed. If it contains "date", it is the metadata
                // header and the next line holds the values; otherwise it is treated as the column
                // header and skipped.
                if (parser.ReadLine()?.Contains("date") == true)
                {
                    dataEnvelope = new DataEnvelope();
                    var envelopeFields = parser.ReadFields();
                    // Fields keep the spaces around the separator that envelopeDataToCSV writes.
                    // Int32.Parse and DateTime.Parse accept surrounding whitespace, and the
                    // firmware string is trimmed explicitly.
                    dataEnvelope.date = DateTime.Parse(envelopeFields[0]);
                    dataEnvelope.firmwareVersion = envelopeFields[1].Trim();
                    dataEnvelope.foilType = Int32.Parse(envelopeFields[2]);
                    dataEnvelope.foilFactor = Int32.Parse(envelopeFields[3]);
                    dataEnvelope.deviceFactor = Int32.Parse(envelopeFields[4]);
                    parser.ReadLine(); //Headers
                 }

                while (!parser.EndOfData)
                {
                    
                    string[] fields = parser.ReadFields();
                    SingleData singleData = new SingleData();
                    singleData.number = Int32.Parse(fields[0]);
                    singleData.session = Int32.Parse(fields[1]);
                    // float.Parse uses the current culture, so the decimal separator must match
                    // the culture the file was written in.
                    singleData.dose = float.Parse(fields[2]);
                    singleData.temp = float.Parse(fields[3]);
                    singleData.humid = float.Parse(fields[4]);
                    singleDataList.Add(singleData);
                }
            }
            singleDataList = filteredSessionValuesByMaxSession(singleDataList);
            return createEnvelope(dataEnvelope, singleDataList);
        }

        private DeviceData<SingleDataPoints> parseSingleData(byte[] buffer)
        {
            List<SingleData> singleDataList = new List<SingleData>();
            // Decodes 128 records of 8 bytes each (16 × 64 = 1024 bytes), each holding four
            // little-endian unsigned 16-bit values; the record index becomes number.
            for (int i = 0; i < (16 * 64); i += 8)
            {
                SingleData singleData = new SingleData();
                singleData.number = i / 8;
                singleData.session = buffer[i + 0] + (256 * buffer[i + 1]);
                // Values are stored in tenths: bytes 0x2C, 0x01 give 44 + 256 = 300, which is read
                // as 30.0.
                singleData.dose = ((buffer[i + 2]) + (256 * (buffer[i + 3]))) / 10f;
                singleData.temp = ((buffer[i + 4]) + (256 * (buffer[i + 5]))) / 10f;
                singleData.humid = ((buffer[i + 6]) + (256 * (buffer[i + 7]))) / 10f;

                singleDataList.Add(singleData);
            }
            singleDataList = filteredSessionValuesByMaxSession(singleDataList);
            return createEnvelope(null, singleDataList);
        }

        private List<SingleData> filteredSessionValuesByMaxSession(List<SingleData> singleDataList)
        {
            List<SingleData> filteredSingleDataList = new List<SingleData>();
            foreach (var item in singleDataList)
            {
                if (item.session <= maxSessionThreshold)
                {
                    filteredSingleDataList.Add(item);
                }
            }
            return filteredSingleDataList;
        }

        private DeviceData<SingleDataPoints> createEnvelope(DataEnvelope dataEnvelope, List<SingleData> singleDataList)
        {
            var singleDataPoints = new SingleDataPoints();
            singleDataPoints.singleDataList = singleDataList;

            var singleDataPointsEnvelope = new DeviceData<SingleDataPoints> ();
            singleDataPointsEnvelope.envelope = dataEnvelope;
            singleDataPointsEnvelope.data = singleDataPoints;
            
            return singleDataPointsEnvelope;
        }
    }
}
