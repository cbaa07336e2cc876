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
            // Masks exceptions under _MCW_EW with the new value, which leaves only _EM_INVALID
            // unmasked.
            _controlfp(_MCW_EW, _EM_INVALID);
        }
    }
}
