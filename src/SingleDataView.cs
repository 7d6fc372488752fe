/*
 * Feeds a reading to the DataView base: the envelope goes to the General fields and the list of
 * doses to the statistics. The export writes the envelope part first, then a header row and one
 * row per record in list order.
 */
using DosismessgeraetFormsApp.data;
using System;
using System.Linq;
using System.Text;

namespace DosismessgeraetFormsApp
{
    class SingleDataView : DataView
    {
        public void updateView(DeviceData<SingleDataPoints> singleData)
        {
            updateGeneral(singleData.envelope);
            updateStatisticView(singleData.data.singleDataList.Select(point => point.dose).ToList());
        }

        public string singleDataToCSV(DeviceData<SingleDataPoints> singleData)
        {
            var csvBuilder = new StringBuilder(envelopeDataToCSV(singleData.envelope));
            csvBuilder.Append(string.Format(@"number{0} session{0} dose{0} temp{0} humid", Utils.getListSeparator() ));
            csvBuilder.Append(Environment.NewLine);
            // Rows put a space on both sides of the list separator, while the header puts one only
            // after it. With ',' the header reads 'number, session, dose, temp, humid', the form
            // the tests read back.
            string csvLineSeparator = string.Format(@" {0} ", Utils.getListSeparator() );

            foreach (var point in singleData.data.singleDataList)
            {
                csvBuilder.Append(string.Join(csvLineSeparator, Utils.formatIntAsString(point.number), Utils.formatIntAsString(point.session),
                    Utils.formatFloatAsString(point.dose), Utils.formatFloatAsString(point.temp), Utils.formatFloatAsString(point.humid)));
                csvBuilder.Append(Environment.NewLine);
            }
            return csvBuilder.ToString();
        }
    }
}
