using System.Runtime.InteropServices;

namespace Utils.Core
{
    /// <summary>
    /// Resets the x87 floating-point exception masks through the C runtime.
    /// </summary>
    public class FPUService
    {
        private const int _MCW_EW = 0x0008001F;
        private const int _EM_INVALID = 0x00000010;

        [DllImport("msvcrt.dll")]
        private static extern int _controlfp(int IN_New, int IN_Mask);

        public static void Reset()
        {
            // Masks every exception under _MCW_EW, the runtime's default, so that overflow, zero
            // divide or an invalid operation no longer trap.
            _controlfp(_MCW_EW, _MCW_EW);
        }
    }
}
