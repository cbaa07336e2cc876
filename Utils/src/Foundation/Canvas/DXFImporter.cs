/*
 * Reads a DXF text file into a Block2D. The file is split into code/value pairs, and the pairs are
 * grouped into entities at each code 0. Only LINE, ARC, CIRCLE and LWPOLYLINE entities owned by
 * the model-space block record are kept. The user picks layers in a LayerListForm, and the chosen
 * entities are added to the block. The block is then offset by minus its rectangle's left and top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;

using Utils.Geometry;
using Utils.Core;
using Foundation.Canvas;
using System.Windows.Forms;

namespace Foundation.Canvas
{
    public class DXFImporter
    {

        /// <summary>
        /// One group code and its value, both as trimmed strings.
        /// </summary>
        class KeyValue
        {
            public string Key;
            public string Value;

            public override string ToString()
            {
                return Key + ": " + Value;
            }
        }

        /// <summary>
        /// Holds every pair from a code 0 up to the next code 0. Coordinate properties read the
        /// first pair with their code, so X and X1, and Y and Y1, return the same value.
        /// </summary>
        class Entity
        {
            public string Name
            {
                // The entity type is the value of its first pair, which LoadEntities makes the
                // code 0 pair.
                get { return Values[0].Value; }
            }

            public string Layer
            {
                get { return GetStringValue("8"); }
            }

            public PointF StartPoint
            {
                get { return new PointF(X, Y); }
            }

            public float X
            {
                get { return GetValue("10"); }
            }

            public float Y
            {
                get { return GetValue("20"); }
            }

            public float X1
            {
                get { return GetValue("10"); }
            }

            public float Y1
            {
                get { return GetValue("20"); }
            }

            public float X2
            {
                get { return GetValue("11"); }
            }

            public float Y2
            {
                get { return GetValue("21"); }
            }

            public float Radius
            {
                get { return GetValue("40"); }
            }

            public float StartAngle
            {
                get { return GetValue("50"); }
            }

            public float EndAngle
            {
                get { return GetValue("51"); }
            }

            public readonly List<KeyValue> Values = new List<KeyValue>();

            /// <summary>
            /// Pairs each code 10 value with the code 20 value at the same position. If there are
            /// more 10 values than 20 values, it throws ArgumentOutOfRangeException.
            /// </summary>
            public List<PointF> GetPoints()
            {
                List<float> L1 = GetValues("10");
                List<float> L2 = GetValues("20");
                List<PointF> L3 = new List<PointF>();
                for (int i = 0; i < L1.Count; i++)
                {
                    L3.Add(new PointF(L1[i], L2[i]));
                }
                return L3;
            }

            /// <summary>
            /// Returns only the first match, or an empty string when the code is absent.
            /// </summary>
            public string GetStringValue(string name)
            {
                foreach (KeyValue V in Values)
                {
                    if (V.Key == name)
                    {
                        return V.Value;
                    }
                }
                return "";
            }

            /// <summary>
            /// A missing code reads as 0, so an ARC without code 230 takes the upward-facing
            /// branch.
            /// </summary>
            public float GetValue(string name)
            {
                foreach (KeyValue V in Values)
                {
                    if (V.Key == name)
                    {
                        return Converter.StringToSingle(V.Value);
                    }
                }
                return 0;
            }

            public List<float> GetValues(string name) 
            {
                List<float> R = new List<float>();
                foreach (KeyValue V in Values)
                {
                    if (V.Key == name)
                    {
                        R.Add(Converter.StringToSingle(V.Value));
                    }
                }
                return R;
            }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// The dialog's layer list is filled before it is shown. If the user cancels, the block
        /// stays empty but is still offset and returned.
        /// </summary>
        public Block2D Load(string filename)
        {
            LayerListForm Dialog = new LayerListForm();
            Block2D Block = new Block2D();
            List<KeyValue> L1 = LoadKeyValues(filename);
            List<Entity> L2 = LoadEntities(L1);
            L2 = DrawingEntities(L2);
            foreach (Entity E in L2)
            {
                if (!Dialog.Layers.Contains(E.Layer))
                {
                    Dialog.Layers.Add(E.Layer);
                }
            }
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                foreach (Entity E in L2)
                {
                    if (Dialog.SelectedLayers.Contains(E.Layer))
                    {
                        // Only the four types kept by DrawingEntities reach this switch.
                        switch (E.Name)
                        {
                            case "LINE":
                                Block.AddLine(E.X1, E.Y1, E.X2, E.Y2);
                                break;
                            case "ARC":
                                // Arcs keep their centre and angles on either side of the Y axis.
                                // Only an arc whose extrusion points down (code 230 negative) is
                                // stored mirrored across the Y axis: its centre X is negated and
                                // the angles become 180 minus the original, with start and end
                                // swapped to keep the sweep direction.
                                if (E.GetValue("230") >= 0)
                                {
                                    Block.AddArc(E.X, E.Y, E.Radius, E.Radius, MathService.Deg2Rad(E.StartAngle), MathService.Deg2Rad(E.EndAngle));
                                }
                                else
                                {
                                    Block.AddArc(-E.X, E.Y, E.Radius, E.Radius, MathService.Deg2Rad(MathService.FixAngle(180f - E.EndAngle)), MathService.Deg2Rad(MathService.FixAngle(180f - E.StartAngle)));
                                }
                                break;
                            case "CIRCLE":
                                Block.AddCircle(E.X, E.Y, E.Radius);
                                break;
                            case "LWPOLYLINE":
                                // The start point is the first vertex; segments join each vertex
                                // to the next one.
                                PointF P = E.StartPoint;
                                // The first vertex only sets P, so n vertices give n - 1 lines,
                                // and the shape is never closed back to its start.
                                bool First = true;
                                foreach (PointF P2 in E.GetPoints())
                                {
                                    if (!First)
                                    {
                                        Block.AddLine(P.X, P.Y, P2.X, P2.Y);
                                    }
                                    P = P2;
                                    First = false;
                                }
                                break;
                        }
                    }
                }
            }
            // For a rectangle whose left and top are (5, -3), the offset passed is (-5, 3).
            RectangleF Rectangle = Block.GetRectangle();
            Block.SetOffset(-Rectangle.Left, -Rectangle.Top);
            return Block;
        }

        /// <summary>
        /// Depends on file order: the model-space BLOCK_RECORD must come before the drawing
        /// entities. Until it is seen, Tag stays empty, and each entity's owner handle (code 330)
        /// is compared with Tag. If several records match, later entities compare against the last
        /// handle found.
        /// </summary>
        private List<Entity> DrawingEntities(List<Entity> entities)
        {
            string Tag = "";
            List<Entity> L1 = new List<Entity>();
            foreach (Entity E in entities)
            {
                switch (E.Name)
                {
                    case "BLOCK_RECORD":
                        // Trimming and upper-casing let the record name match despite surrounding
                        // spaces or a different letter case.
                        if (E.GetStringValue("2").Trim().ToUpper() == "*MODEL_SPACE")
                        {
                            Tag = E.GetStringValue("5");
                        }
                        break;
                    case "LINE":
                    case "ARC":
                    case "CIRCLE":
                    case "LWPOLYLINE":
                        if (E.GetStringValue("330") == Tag)
                        {
                            L1.Add(E);
                        }
                        break;
                }
            }
            return L1;
        }

        /// <summary>
        /// Pairs before the first code 0 have no entity to join and are dropped.
        /// </summary>
        private List<Entity> LoadEntities(List<KeyValue> values)
        {
            Entity E = null;
            List<Entity> L = new List<Entity>();
            foreach (KeyValue V in values)
            {
                if (V.Key == "0")
                {
                    E = new Entity();
                    L.Add(E);
                }
                if (E != null)
                {
                    E.Values.Add(V);
                }
            }
            return L;
        }

        /// <summary>
        /// Lines are read two at a time as code then value, and a trailing odd line is ignored.
        /// Both are trimmed, so spaces around values are lost.
        /// </summary>
        private List<KeyValue> LoadKeyValues(string filename)
        {
            List<KeyValue> L = new List<KeyValue>();
            string[] S = File.ReadAllLines(filename);
            for (int i = 0 ; i + 1 < S.Length; i+=2)
            {
                KeyValue V = new KeyValue();
                V.Key = S[i].Trim();
                V.Value = S[i + 1].Trim();
                L.Add(V);
            }
            return L;
        }
    }
}
