/*
 * Holds shared 3D materials as static fields and a name-keyed registry filled at run time. The
 * fields are built from solid colors or from image textures when the type initializes. GetMaterial
 * reads only the registry, never the named fields, and falls back to Transparent for unknown
 * names. The texture fields load images during type initialization, so a failed load makes the
 * type initializer throw, and every member of the class then fails.
 */
using Foundation;
using Foundation.Drawing3D;
using System.Collections.Generic;
using System.Drawing;

namespace Tortatia.MoDraw
{
    public static class MoDrawMaterials
    {
        /// <summary>
        /// The only material built with isParent set, from Color.Empty.
        /// </summary>
        public static Material3D ByParent = Material3D.GetFromColor(Color.Empty, transparency: false, isParent: true);

        public static Material3D MetalBlack = Material3D.GetFromColor(Color.Black, transparency: false, isParent: false);
        public static Material3D Black = Material3D.GetFromColor(Color.Black, transparency: false, isParent: false);
        public static Material3D White = Material3D.GetFromColor(Color.White, transparency: false, isParent: false);
        public static Material3D LightGray = Material3D.GetFromColor(Color.LightGray, transparency: false, isParent: false);
        public static Material3D DarkGray = Material3D.GetFromColor(Color.DarkGray, transparency: false, isParent: false);
        public static Material3D Gray = Material3D.GetFromColor(Color.Gray, transparency: false, isParent: false);
        public static Material3D Yellow = Material3D.GetFromColor(Color.Yellow, transparency: false, isParent: false);
        public static Material3D DarkGreen = Material3D.GetFromColor(Color.DarkGreen, transparency: false, isParent: false);
        public static Material3D GolfDivider = Material3D.GetFromColor(Color.FromArgb(24, 24, 24), transparency: false, isParent: false);
        public static Material3D Plexiglass = Material3D.GetFromColor(Color.FromArgb(100, 255, 255, 255), transparency: false, isParent: false);
        public static Material3D Transparent = Material3D.GetFromColor(Color.Transparent, transparency: false, isParent: false);
        public static Material3D PlasticWhite = Material3D.GetFromColor(Color.White, transparency: false, isParent: false);
        public static Material3D Floor = Material3D.GetFromColor(Color.White, transparency: false, isParent: false);
        public static Material3D Tire = Material3D.GetFromColor(Color.Black, transparency: false, isParent: false);
        public static Material3D Box = Material3D.GetFromColor(Color.SandyBrown, transparency: false, isParent: false);
        public static Material3D DalmetoBlue = Material3D.GetFromColor(Color.Blue, transparency: false, isParent: false);
        public static Material3D DalmetoOrange = Material3D.GetFromColor(Color.DarkOrange, transparency: false, isParent: false);
        public static Material3D RailsMaterial = Material3D.GetFromColor(Color.Black, transparency: false, isParent: false);
        public static Material3D FloorMaterial = Material3D.GetFromColor(Color.FromArgb(0xff, 0xc9, 0xba, 0x9c), transparency: false, isParent: false);
        /// <summary>
        /// Uses a texture from compiled resources; the textures below are read by path through
        /// PackageManager.
        /// </summary>
        public static Material3D Grid = Material3D.GetFromImage(MoDrawResources.grid_texture, 2, true);

        /// <summary>
        /// Each of these calls PackageManager.Instance during type initialization, so the package
        /// manager must be ready before any MoDrawMaterials member is touched.
        /// </summary>
        public static Material3D YAANNIG = Material3D.GetFromImage(PackageManager.Instance.GetImage("Tortatia/Resources/Wood/YA.ANNIG.png"), 8, false);
        public static Material3D YMMAPLE = Material3D.GetFromImage(PackageManager.Instance.GetImage("Tortatia/Resources/Wood/YM.MAPLE.png"), 8, false);
        public static Material3D YBBLMAP = Material3D.GetFromImage(PackageManager.Instance.GetImage("Tortatia/Resources/Wood/YB.BLMAP.png"), 8, false);
        public static Material3D GEACAJOU = Material3D.GetFromImage(PackageManager.Instance.GetImage("Tortatia/Resources/Wood/GE.ACAJOU.png"), 8, false);
        public static Material3D YHCHRRY = Material3D.GetFromImage(PackageManager.Instance.GetImage("Tortatia/Resources/Wood/YH.CHRRY.png"), 8, false);

        /// <summary>
        /// A plain Dictionary with no locking. It uses the default string comparer, so names are
        /// case-sensitive and compared ordinally.
        /// </summary>
        private static readonly Dictionary<string, Material3D> Materials = new Dictionary<string, Material3D>();

        public static void AddMaterial(string name, Material3D material3D)
        {
            // Add throws ArgumentException when the name is already registered, so each name can
            // be added only once; a null name throws ArgumentNullException.
            Materials.Add(name, material3D);
        }
        public static Material3D GetMaterial(string name)
        {
            // A null name throws from ContainsKey instead of falling back to Transparent.
            if (Materials.ContainsKey(name))
            {
                return Materials[name];
            }
            return Transparent;
        }
    }
}
