/*
 * Culture lookups, sample statistics and fixed number formats shared by the view and the reader.
 */
using System;
using System.Linq;

namespace DosismessgeraetFormsApp
{
    class Utils
    {
        public static string getListSeparator()
        {
            return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
        }
        public static string getDateFormat()
        {
            return System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }

        /// <summary>
        /// Sample standard deviation with an n − 1 divisor; fewer than two values return 0 rather
        /// than dividing by zero.
        /// </summary>
        public static double CalculateStandardDeviation(System.Linq.IQueryable<float> values)
        {
            var ret = 0.0;

            if (values.Count() > 1)
            {
                var avg = values.Average();
                ret = Math.Sqrt(values.Sum(d => Math.Pow(d - avg, 2)) / (values.Count() - 1));
            }
            return ret;
        }

        public static double CoefficientOfVariance(System.Linq.IQueryable<float> values)
        {
            var ret = 0.0;

            if (values.Any())
            {
                var sd = CalculateStandardDeviation(values);
                var avg = values.Average();
                // This is plain double division, so a zero mean gives infinity or NaN instead of
                // an exception.
                ret = sd / avg;
            }
            return ret;
        }

        public static string formatIntAsString(int value)
        {
            // Zero-pads to four digits, e.g. 7 becomes "0007".
            return string.Format("{0:D4}", value);
        }
        public static string formatFloatAsString(float value)
        {
            // Right-aligns to width 4 with one decimal, e.g. 3.14 becomes " 3.1".
            return string.Format("{0,4:0.0}", value);
        }
        public static string formatFloatAsStringTwoPrecisionPoints(float value)
        {
            // Keeps one or two decimals: 2.5 is padded to " 2.5", and 1.414 becomes "1.41".
            return string.Format("{0,4:0.0#}", value);
        }
        public static string formatDoubleAsStringTwoPrecisionPoints(double value)
        {
            return string.Format("{0,4:0.0#}", value);
        }
    }
}
