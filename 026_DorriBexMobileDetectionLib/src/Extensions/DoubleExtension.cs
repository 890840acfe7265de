/*
 * Converts between a logarithmic RSSI value and a linear power, and the two are inverses:
 * Power(-70) gives 1000 and Rssi(1000) gives -70.
 */
using System;

namespace DorriBex.Mobile.DetectionLib.Extensions
{
    static class DoubleExtension
    {
        public static double Rssi(this double source)
        {
            return 10 * Math.Log10(source) - 100;
        }

        public static double Power(this double source)
        {
            return Math.Pow(10, (100+source) / 10);
        }
    }
}
