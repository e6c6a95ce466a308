// Stands in for the weighing part of the scales the till reads (serial scales, PC scales, the
// Bizerba and other SDK scales): one scale whose load is given by a test (Load) or by the
// environment variable ESHOP5POS_SCALE_WEIGHT (kg); it zeroes and tares like a scale does.
using System;
using System.Globalization;

namespace Stubs.Devices
{
    public static class StandInScale
    {
        static decimal? load;
        static decimal zero;

        /// <summary>What lies on the plate, in kg.</summary>
        public static decimal Load
        {
            get
            {
                if (load.HasValue) return load.Value;
                decimal d;
                var env = Environment.GetEnvironmentVariable("ESHOP5POS_SCALE_WEIGHT");
                return decimal.TryParse(env, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0m;
            }
            set { load = value; }
        }

        public static decimal Tare { get; private set; }

        /// <summary>Gross weight shown: the load less the zero point.</summary>
        public static decimal Gross { get { return Load - zero; } }

        /// <summary>Net weight: gross less tare.</summary>
        public static decimal Net { get { return Gross - Tare; } }

        public static bool IsZero { get { return Net == 0m; } }

        /// <summary>Zeroing is only taken near zero (within 4% of a 15 kg range), as scales do.</summary>
        public static bool SetZero()
        {
            if (Math.Abs(Gross) > 0.6m) return false;
            zero = Load;
            return true;
        }

        /// <summary>Takes what is on the plate as tare; with nothing on it, clears the tare.</summary>
        public static bool SetTare()
        {
            if (Gross < 0m) return false;
            Tare = Gross;
            return true;
        }

        public static bool SetTare(decimal tare)
        {
            if (tare < 0m) return false;
            Tare = tare;
            return true;
        }

        public static void ClearTare()
        {
            Tare = 0m;
        }
    }
}
