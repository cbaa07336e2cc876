namespace Tortatia.Products.Shared
{
    /// <summary>
    /// A List of all the Shelving Options
    /// </summary>
    public class ShelvingOptions
    {
        /// <summary>
        /// Top shelf of the frames
        /// </summary>
        public const string TopShelf = "TopShelf";
        /// <summary>
        /// Shelves made of wood
        /// </summary>
        public const string WoodTop = "WoodTop";
        /// <summary>
        /// Frames and top are welded
        /// </summary>
        public const string WeldedFrames = "WeldedFrames";
        /// <summary>
        /// Panels (on frames?)
        /// </summary>
        public const string Panels = "Panels";
        /// <summary>
        /// For Metalix
        /// </summary>
        public const string ClosingPartitions = "ClosingPartitions";
        /// <summary>
        /// For Metalix
        /// </summary>
        public const string ClosedBack = "ClosedBack";
        /// <summary>
        /// The reinforcement of the shelf required to hold heavier load
        /// </summary>
        public const string Gusset = "Gusset";
        /// <summary>
        /// Locking door on each entrance (higher than an entrance? so that you can prevent unauthorized access)
        /// </summary>
        public const string Doors = "Doors";
        /// <summary>
        /// For Redline and some Galrotor
        /// </summary>
        public const string FullBackPanels = "FullBackPanels";
        /// <summary>
        /// For increased stability, metal X bars will be added to end frames and to main xbeam from front to back.
        /// In cantilevers, sway bracing will be added at the rear of the cantilever
        /// </summary>
        public const string SwayBrace = "SwayBrace";
        /// <summary>
        /// This is the strip that is on the front frames floor
        /// </summary>
        public const string KickStrip = "KickStrip";
        /// <summary>
        /// Product that allows levelling the shelving when the ground is rough
        /// </summary>
        public const string Levelers = "Levelers";
        /// <summary>
        /// For Metal800
        /// </summary>
        public const string KickStripSameColor = "KickStripSameColor";
        /// <summary>
        /// For M800
        /// </summary>
        public const string TexturedPanels = "TexturedPanels";
        /// <summary>
        /// For Melimall
        /// </summary>
        public const string SlatPanels = "SlatPanels";
        /// <summary>
        /// Carries no summary; its meaning comes only from the code that checks it.
        /// </summary>
        public const string FixedOnCarriage = "FixedOnCarriage";
        /// <summary>
        /// For Melimall
        /// </summary>
        public const string SectionShelving = "SectionShelving";
    }
}
