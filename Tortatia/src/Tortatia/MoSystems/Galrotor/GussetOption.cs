/*
 * Height holds the user's gusset choice; Normal means use the computed default.
 */
namespace Tortatia.MoSystems.Galrotor
{
    public class GussetOption
    {
        public enum HeightEnum
        {
            Normal,
            None,
            Small,
            Large
        }

        public HeightEnum Height;
    }
}
