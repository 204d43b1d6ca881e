// Stand-in for the I/O module maker's PACNET library (its COM port part), not the maker's code:
// no serial port is opened; each open port is a simulated line with one DO module on it (DOModule.cs).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace PACNET
{
    public static class UART
    {
        /// <summary>The handle that Open returns on failure, and that nothing accepts.</summary>
        private static readonly IntPtr InvalidHandle = new IntPtr(-1);

        private static readonly Dictionary<IntPtr, DOModule> lines = new Dictionary<IntPtr, DOModule>();
        private static int lastHandle;

        /// <summary>Opens "COM&lt;n&gt;,&lt;baud&gt;" and returns its handle.</summary>
        public static IntPtr Open(string ConnectionString)
        {
            string[] parts = ConnectionString.Split(',');
            int port, baud;
            if (parts.Length != 2 || !parts[0].StartsWith("COM", StringComparison.Ordinal)
                || !int.TryParse(parts[0].Substring(3), NumberStyles.None, CultureInfo.InvariantCulture, out port)
                || !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out baud) || baud <= 0)
            {
                ErrHandling.Fail(ErrCode.OpenComError);
                return InvalidHandle;
            }
            string name = "COM" + port;
            foreach (DOModule open in lines.Values)
            {
                if (open.Port == name)
                {
                    ErrHandling.Fail(ErrCode.OpenComError);
                    return InvalidHandle;
                }
            }
            IntPtr handle = new IntPtr(++lastHandle);
            lines.Add(handle, new DOModule(name, 1));
            return handle;
        }

        public static bool Close(IntPtr hPort)
        {
            return lines.Remove(hPort) || ErrHandling.Fail(ErrCode.InvalidHandle);
        }

        /// <summary>The module on the line of an open port; null for a handle that is not open.</summary>
        internal static DOModule Line(IntPtr hPort)
        {
            DOModule module;
            lines.TryGetValue(hPort, out module);
            return module;
        }
    }
}
