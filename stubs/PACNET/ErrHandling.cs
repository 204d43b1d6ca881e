// Stand-in for the I/O module maker's PACNET library (its error codes), not the maker's code:
// only what Form1 calls. The COM line and the module on it are simulated (DOModule.cs).
namespace PACNET
{
    public enum ErrCode : uint
    {
        NoError = 0,
        OpenComError = 1,
        InvalidHandle = 2,
        Timeout = 3
    }

    public static class ErrHandling
    {
        private static ErrCode lastError = ErrCode.NoError;

        /// <summary>The code of the last failure.</summary>
        public static uint GetLastError()
        {
            return (uint)lastError;
        }

        internal static bool Fail(ErrCode code)
        {
            lastError = code;
            return false;
        }
    }
}
