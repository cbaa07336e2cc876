/*
 * Multiplies values by a settable scale factor that starts at 1.
 */
namespace Utils.Core
{
    public class ScalingService
    {
        private float Scale = 1;
        public float GetValue(float value) => Scale * value;
        public void SetScale(float scale) => Scale = scale;
    }
}
