/*
 * Reads a line-based text mesh format into one Mesh. The first line gives the object count.
 * ReadObject reads each object into its own Mesh, whose faces are then merged into the result, so
 * face indices refer only to that object's vertices. Load replaces _mesh on each call, so a mesh
 * returned earlier is left as it was.
 */
using System.Drawing;
using System.IO;
using Foundation.Drawing3D;
using Utils.Core;

namespace Utils.Core3D
{
    public class MoDraw3DImporter
    {
        public static readonly MoDraw3DImporter Instance = new MoDraw3DImporter();

        private Mesh _mesh = new Mesh();

        public Mesh Load(Stream Stream)
        {
            var reader = new StreamReader(Stream);
            _mesh = new Mesh();

            // If the file is shorter than its counts promise, ReadLine returns null, and int.Parse
            // throws on it.
            var count = int.Parse(reader.ReadLine());
            for (int i = 1; i <= count; i++)
            {
                _mesh.AddMesh(ReadObject(reader));
            }

            return _mesh;
        }

        private float[] GetFloatValues(string text)
        {
            var values = new GenericCollection<float>();
            text = text.Trim();
            text = text.Replace("[", "");
            text = text.Replace("]", "");

            foreach (string part in text.Split(' '))
            {
                values.Add(Converter.StringToSingle(part));
            }

            return values.ToArray();
        }

        private int[] GetIntValues(string text)
        {
            var values = new GenericCollection<int>();
            text = text.Trim();
            text = text.Replace("[", "");
            text = text.Replace("]", "");

            // Values must be separated by single spaces. A double space yields an empty part, and
            // int.Parse throws on it.
            foreach (string part in text.Split(' '))
            {
                values.Add(int.Parse(part));
            }

            return values.ToArray();
        }

        private Material3D GetMaterial(string Text)
        {
            var values = GetFloatValues(Text);
            // Each channel is a float from 0 to 1, scaled by 255 and truncated: "[0.5 1 0]" gives
            // RGB (127, 255, 0). Alpha is always 255.
            return Material3D.GetFromColor(Color.FromArgb(255, (int)(values[0] * 255f), (int)(values[1] * 255f), (int)(values[2] * 255f)), false, false);
        }

        private VertexPNT GetVertex(string Text)
        {
            var vertex = new VertexPNT();
            // A vertex line holds six floats: position x, y, z, then normal x, y, z.
            var values = GetFloatValues(Text);
            vertex.V.x = values[0];
            vertex.V.y = values[1];
            vertex.V.z = values[2];
            vertex.N.x = values[3];
            vertex.N.y = values[4];
            vertex.N.z = values[5];
            return vertex;
        }

        private int[] GetVertices(string Text)
        {
            var indices = new GenericCollection<int>();
            var values = GetIntValues(Text);

            // The first value is skipped and the rest are vertex indices, so "[3 0 1 2]" gives 0,
            // 1, 2.
            for (int i = 1; i <= values.Length - 1; i++)
            {
                indices.Add(values[i]);
            }

            return indices.ToArray();
        }

        private Mesh ReadObject(StreamReader Input)
        {
            var mesh = new Mesh();
            var materials = new GenericCollection<Material3D>();

            // After the two skipped lines come the material count and its lines, one skipped line,
            // the vertex count and its lines, one more skipped line, then the face count and its
            // lines.
            Input.ReadLine();
            Input.ReadLine();

            var materialCount = int.Parse(Input.ReadLine());
            for (int i = 1; i <= materialCount; i++)
            {
                materials.Add(GetMaterial(Input.ReadLine()));
            }

            Input.ReadLine();

            var vertexCount = int.Parse(Input.ReadLine());
            for (int i = 1; i <= vertexCount; i++)
            {
                mesh.AddVertex(GetVertex(Input.ReadLine()));
            }

            Input.ReadLine();

            var faceCount = int.Parse(Input.ReadLine());
            for (int i = 1; i <= faceCount; i++)
            {
                var line = Input.ReadLine();
                mesh.AddFace(GetVertices(line));
            }

            return mesh;
        }
    }
}
