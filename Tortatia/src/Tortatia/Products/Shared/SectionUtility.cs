/*
 * Maps a section's front state to a one-letter starter code: "S" for front, "A" otherwise.
 */
namespace Tortatia.Products.Shared
{
    public class SectionUtility
    {
        public static string GetStarterCode(Section Section)
        {
            return GetStarterCode(Section.IsFront());
        }

        public static string GetStarterCode(bool IsFront)
        {
            if (IsFront) return "S";

            return "A";
        }
    }
}
