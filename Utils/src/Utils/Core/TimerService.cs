/*
 * Stopwatch wrapper: Start restarts the count from zero, and Stop freezes it.
 */
using System.Diagnostics;

namespace Utils.Core
{
    public class TimerService
    {
        protected readonly Stopwatch Stopwatch = new Stopwatch();

        /// <summary>
        /// Milliseconds divided by 1000 give seconds. For example, 20 ms gives 0.02, and
        /// FramesPerSecond then returns 50.
        /// </summary>
        public double Ellapse => Stopwatch.Elapsed.TotalMilliseconds / 1000;

        public double FramesPerSecond()
        {
            if (Ellapse == 0)
            {
                return -1;
            }
            return 1 / Ellapse;
        }
        public void Start()
        {
            Stopwatch.Restart();
        }
        public void Stop()
        {
            Stopwatch.Stop();
        }
    }
}
