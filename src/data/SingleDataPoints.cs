/*
 * Holds records in order; statistics and CSV rows follow this order.
 */
using System.Collections.Generic;

namespace DosismessgeraetFormsApp.data
{
    public class SingleDataPoints
    {
        public List<SingleData> singleDataList;
    }
}
