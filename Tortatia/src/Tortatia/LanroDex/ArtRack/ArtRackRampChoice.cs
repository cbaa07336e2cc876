/*
 * One ramp catalog entry: its key name, display text, the depth used for slope and drawing, and
 * paintability.
 */
namespace Tortatia.MoSystems.ArtRack {

    public class ArtRackRampChoice {

        public string Comment;
        public float Depth;
        public string Description;
        public string Name;
        public bool Paintable;

        public ArtRackRampChoice(string name) {
            Name = name;
        }
    }
}
