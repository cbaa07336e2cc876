/*
 * Recursive helpers over a node tree; GetNodes gives a uniform child list so leaves and Drawings
 * walk the same way.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Drawing3D;

namespace DrawingNET
{
    public class DrawingCommand
    {
        public static void ApplyBackColor(Node node, Color color)
        {
            PolygonNode polygon = node as PolygonNode;
            if (polygon != null)
                (node as PolygonNode).BackColor = (Material3D)color;
            foreach (Node child in GetNodes(node))
            {
                ApplyBackColor(child, color);
            }
        }

        public static List<Node> GetNodes(Node node)
        {
            Drawing drawing = node as Drawing;

            if (drawing == null)
            {
                return new List<Node>();
            }

            // Returns the live list, so changes to it change the drawing; non-Drawing nodes get a
            // fresh empty list.
            return drawing.Nodes;
        }
    }
}
