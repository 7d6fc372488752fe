using DosismessgeraetFormsApp.data;
using System.Linq;

namespace DosismessgeraetFormsApp
{
    class SingleDataView : DataView
    {
        public void updateView(DeviceData<SingleDataPoints> singleData)
        {
            updateGeneral(singleData.envelope);
            updateStatisticView(singleData.data.singleDataList.Select(point => point.dose).ToList());
        }
    }
}
