/*
 * Loads embedded files from this assembly into byte arrays once, when the type is first used, and
 * exposes each one as a read-only static property. The static constructor captures the assembly
 * and then calls GetBytes for each file name. GetBytes prefixes the name with the resource
 * namespace, opens the manifest stream and copies its contents into memory.
 */
using System;
using System.IO;
using System.Reflection;

namespace Tortatia.Products
{
    public static class Resource
    {
        static Assembly CurrentAssembly { get; }
        /// <summary>
        /// CurrentAssembly must be assigned before the GetBytes calls, because GetBytes reads it.
        /// An exception thrown here surfaces as a TypeInitializationException, and the whole class
        /// stays unusable after that.
        /// </summary>
        static Resource()
        {
            CurrentAssembly = typeof(Resource).Assembly;

            EnvironmentTexture = GetBytes("EnvironmentTexture.png");
            Meshes_Autopot = GetBytes("Meshes_Autopot.json");
            Meshes_Cannabis = GetBytes("Meshes_Cannabis.json");
            Meshes_Luminaire = GetBytes("Meshes_Luminaire.json");
            Meshes_Mesh = GetBytes("Meshes_Mesh.json");
            Meshes_Wheel = GetBytes("Meshes_Wheel.json");
            Segments_Autopot_Front = GetBytes("Segments_Autopot_Front.json");
            Segments_Autopot_Side = GetBytes("Segments_Autopot_Side.json");
            Segments_Heliospectra_Front = GetBytes("Segments_Heliospectra_Front.json");
            Segments_Heliospectra_Side = GetBytes("Segments_Heliospectra_Side.json");
            Segments_Mesh_Front = GetBytes("Segments_Mesh_Front.json");
            Segments_Mesh_Side = GetBytes("Segments_Mesh_Side.json");
            Segments_Roue_Front = GetBytes("Segments_Roue_Front.json");
            Segments_Roue_Side = GetBytes("Segments_Roue_Side.json");
            Texture_104_014 = GetBytes("Texture_104_014.png");
            Texture_104_014 = GetBytes("Texture_104_014.png");
            Texture_404_002 = GetBytes("Texture_404_002.png");
            Texture_Mesh = GetBytes("Texture_Mesh.png");
            Texture_YA_ANNIG = GetBytes("Texture_YA_ANNIG.png");
            Texture_YB_BLMAP = GetBytes("Texture_YB_BLMAP.png");
            Texture_YH_CHRRY = GetBytes("Texture_YH_CHRRY.png");
            Texture_YM_MAPLE = GetBytes("Texture_YM_MAPLE.png");
        }

        /// <summary>
        /// Returns null rather than an empty array when no resource with the full name exists, so
        /// any property can be null. For example, EnvironmentTexture.png is looked up as
        /// Tortatia.Products.Resources.EnvironmentTexture.png, and the lookup is case-sensitive.
        /// </summary>
        static byte[] GetBytes(string name)
        {
            using (var stream = CurrentAssembly.GetManifestResourceStream("Tortatia.Products.Resources." + name))
            {
                // A using statement accepts a null stream, so leaving the block here disposes
                // nothing.
                if (stream == null)
                    return null;

                using (var memoryStream = new MemoryStream())
                {

                    // CopyTo reads from the stream's current position to its end. ToArray then
                    // returns a new array sized to exactly the bytes written.
                    stream.CopyTo(memoryStream);
                    return memoryStream.ToArray();
                }
            }
        }
        /// <summary>
        /// Getter-only auto-properties can be set only in the static constructor. Each getter hands
        /// every caller the same array instance, so writes into that array are seen by all callers.
        /// </summary>
        public static byte[] EnvironmentTexture { get; }
        public static byte[] Meshes_Autopot { get; }
        public static byte[] Meshes_Cannabis { get; }
        public static byte[] Meshes_Luminaire { get; }
        public static byte[] Meshes_Mesh { get; }
        public static byte[] Meshes_Wheel { get; }
        public static byte[] Segments_Autopot_Front { get; }
        public static byte[] Segments_Autopot_Side { get; }
        public static byte[] Segments_Heliospectra_Front { get; }
        public static byte[] Segments_Heliospectra_Side { get; }
        public static byte[] Segments_Mesh_Front { get; }
        public static byte[] Segments_Mesh_Side { get; }
        public static byte[] Segments_Roue_Front { get; }
        public static byte[] Segments_Roue_Side { get; }
        public static byte[] Texture_104_014 { get; }
        public static byte[] Texture_404_002 { get; }
        public static byte[] Texture_Mesh { get; }
        public static byte[] Texture_YA_ANNIG { get; }
        public static byte[] Texture_YB_BLMAP { get; }
        public static byte[] Texture_YH_CHRRY { get; }
        public static byte[] Texture_YM_MAPLE { get; }
    }
}
