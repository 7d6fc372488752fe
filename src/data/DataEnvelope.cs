/*
 * Header values of a reading with the string forms used for display and export. The date uses the
 * program's date format, and the foil type's display name comes from DataView.foilTypeName.
 */
using System;

namespace DosismessgeraetFormsApp.data
{
    public class DataEnvelope
    {
        public DateTime date;
        public string firmwareVersion;
        public int foilType;
        public int foilFactor;
        public int deviceFactor;

        public string dateToString()
        {
            return date.ToString(Utils.getDateFormat());
        }

        public string firmwareVersionToString()
        {
            return firmwareVersion;
        }

        public string foilTypeDisplayName()
        {
            return DataView.foilTypeName(foilType);
        }

        public string foilTypeToString()
        {
            return foilType.ToString();
        }

        public string foilFactorToString()
        {
            return foilFactor.ToString();
        }

        public string deviceFactorToString()
        {
            return deviceFactor.ToString();
        }
    }
}
