/*
 * Holds one floor catalog entry: the name given at construction plus description, plan comment
 * text and depth.
 */
namespace Tortatia.MoSystems.ArtRack
{
    public class ArtRackFloorChoice
    {
        public string Comment;

        public float Depth;

        public string Description;

        public string Name;

        public ArtRackFloorChoice(string name)
        {
            Name = name;
        }
    }
}
