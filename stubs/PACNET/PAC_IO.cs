// Stand-in for the I/O module maker's PACNET library (its remote I/O part), not the maker's code:
// frames the module's ASCII DO commands and hands them to the simulated line of the port (UART.cs).
using System;

namespace PACNET
{
    public static class PAC_IO
    {
        /// <summary>The stand-in's own slot encoding: this base plus the module's address.</summary>
        private const int RemoteSlot = 0x1000;

        /// <summary>The slot that means "the remote module at this address".</summary>
        public static int PAC_REMOTE_IO(int address)
        {
            return RemoteSlot + address;
        }

        /// <summary>Writes the DO with the command @AA + data.</summary>
        public static bool WriteDO(IntPtr hPort, int slot, int iDO_TotalCh, uint lDO_Value)
        {
            return Write(hPort, "@" + Address(slot), iDO_TotalCh, lDO_Value);
        }

        /// <summary>Writes the DO with the command #AA00 + data.</summary>
        public static bool WriteDO_MF(IntPtr hPort, int slot, int iDO_TotalCh, uint lDO_Value)
        {
            return Write(hPort, "#" + Address(slot) + "00", iDO_TotalCh, lDO_Value);
        }

        private static string Address(int slot)
        {
            return (slot - RemoteSlot).ToString("X2");
        }

        /// <summary>Sends head + the value in hex (a digit for each 4 channels, at least 2) + CR; true on the reply ">".</summary>
        private static bool Write(IntPtr hPort, string head, int channels, uint value)
        {
            DOModule line = UART.Line(hPort);
            if (line == null)
            {
                return ErrHandling.Fail(ErrCode.InvalidHandle);
            }
            string digits = Math.Max(2, (channels + 3) / 4).ToString();
            return line.Receive(head + value.ToString("X" + digits) + "\r") == ">" || ErrHandling.Fail(ErrCode.Timeout);
        }
    }
}
