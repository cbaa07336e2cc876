/*
 * Builds small meshes, each a vertex array plus edge index pairs and triangle index triples, for
 * cubes, triangles, polygons and open extrusions, and hands each to IDrawer3D.DrawMesh. Placement
 * variants wrap the work in Save, then Translate or SetOrigin, then Restore, so their transform
 * and material changes end with the call. Polygon triangulation follows the thread's
 * Drawing3DQuality.Current.
 */
namespace Foundation.Drawing3D;

using Foundation.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utils.Core;

using Utils.Core3D;

public static class Drawer3DExtensions
{
    public static void DrawCube(this IDrawer3D drawer, double x, double y, double z, double xsize,
      double ysize,
      double zsize)
    {
        drawer.Save();
        drawer.Translate(x, y, z);
        DrawCube(drawer, xsize, ysize, zsize);
        drawer.Restore();
    }

    public static void DrawCube(this IDrawer3D drawer, double width, double depth, double height)
    {
        // Corners 0–3 lie on z=0, going round (0,0), (width,0), (width,depth), (0,depth), and 4–7
        // repeat them at z=height, so corner k+4 sits above corner k; a width of 2 puts corner 1
        // at (2, 0, 0).
        var vertices = new List<Vertex3>
    {
      new(0, 0, 0),
      new Vertex3(width, 0, 0),
      new Vertex3(width, depth, 0),
      new Vertex3(0, depth, 0),
      new Vertex3(0, 0, height),
      new Vertex3(width, 0, height),
      new Vertex3(width, depth, height),
      new Vertex3(0, depth, height)
    };
        // Twelve triangles, two per side: bottom 0-1-2 and 0-2-3, top 4-5-6 and 4-6-7, then the
        // y=0, y=depth, x=0 and x=width sides.
        var faces = new List<Triangle3>
    {
      new() {
        V1 = 0,
        V2 = 1,
        V3 = 2
      },
      new() {
        V1 = 0,
        V2 = 2,
        V3 = 3
      },
      new() {
        V1 = 4,
        V2 = 5,
        V3 = 6
      },
      new() {
        V1 = 4,
        V2 = 6,
        V3 = 7
      },
      new() {
        V1 = 0,
        V2 = 1,
        V3 = 5
      },
      new() {
        V1 = 0,
        V2 = 5,
        V3 = 4
      },
      new() {
        V1 = 3,
        V2 = 2,
        V3 = 6
      },
      new() {
        V1 = 3,
        V2 = 6,
        V3 = 7
      },
      new() {
        V1 = 0,
        V2 = 3,
        V3 = 7
      },
      new() {
        V1 = 0,
        V2 = 7,
        V3 = 4
      },
      new() {
        V1 = 1,
        V2 = 2,
        V3 = 6
      },
      new() {
        V1 = 1,
        V2 = 6,
        V3 = 5
      }
    };
        // The twelve box edges are the bottom loop, the top loop and the verticals k to k+4; the
        // diagonals that split each side are not listed.
        var edges = new List<Edge3>
    {
      new() {
        V1 = 0,
        V2 = 1
      },
      new() {
        V1 = 1,
        V2 = 2
      },
      new() {
        V1 = 2,
        V2 = 3
      },
      new() {
        V1 = 3,
        V2 = 0
      },
      new() {
        V1 = 4,
        V2 = 5
      },
      new() {
        V1 = 5,
        V2 = 6
      },
      new() {
        V1 = 6,
        V2 = 7
      },
      new() {
        V1 = 7,
        V2 = 4
      },
      new() {
        V1 = 0,
        V2 = 4
      },
      new() {
        V1 = 1,
        V2 = 5
      },
      new() {
        V1 = 2,
        V2 = 6
      },
      new() {
        V1 = 3,
        V2 = 7
      }
    };

        drawer.DrawMesh(vertices.ToArray(), edges.ToArray(), faces.ToArray());
    }

    public static void DrawCube(this IDrawer3D drawer, double x, double y, double z, double xsize,
      double ysize,
      double zsize, System.Drawing.Color color)
    {
        drawer.Save();
        drawer.SetMaterial((Material3D)color);
        drawer.Translate(x, y, z);
        DrawCube(drawer, xsize, ysize, zsize);
        drawer.Restore();
    }

    public static void DrawLine(this IDrawer3D drawer, Vertex3D vertexA, Vertex3D vertexB)
    {
        drawer.DrawLine(vertexA.x, vertexA.y, vertexA.z, vertexB.x, vertexB.y, vertexB.z);
    }

    public static void DrawCylinder(this IDrawer3D drawer, float x, float y, float z, float xsize,
      float ysize,
      float zsize)
    {
        drawer.Save();
        drawer.Translate(x, y, z);
        // Shifts by half the box in x and y to centre the cylinder, so x=0 with xsize=4 gives a
        // centre at x=2; DrawCylinder gets half sizes in x and y and the full z size.
        drawer.Translate(xsize / 2, ysize / 2, 0);
        drawer.DrawCylinder(xsize / 2F, ysize / 2F, zsize);
        drawer.Restore();
    }

    public static void DrawFace(this IDrawer3D drawer, Utils.Core3D.Face face, bool doubleFace = false,
      bool textured = false)
    {
        var vertices = face.Vertices.Select(v => new Vertex3(v.V.x, v.V.y, v.V.z));

        drawer.Save();

        // A colour is changed only when the face has one; an empty colour leaves the drawer's
        // current setting in force.
        if (!face.ForeColor.IsEmpty)
        {
            drawer.SetContour(face.ForeColor);
        }

        if (!face.FillColor.IsEmpty)
        {
            drawer.SetMaterial(face.FillColor);
        }

        drawer.DrawFace(vertices.ToArray());

        drawer.Restore();
    }

    /// <summary>
    /// Does nothing. A DrawLine with this six-double signature declared on IDrawer3D itself would
    /// win overload resolution over this extension.
    /// </summary>
    public static void DrawLine(this IDrawer3D drawer, double x1, double y1, double z1, double x2,
      double y2,
      double z2)
    {
        //ignore
    }

    public static void DrawTriangle(this IDrawer3D drawer, Vertex3D v1, Vertex3D v2, Vertex3D v3)
    {
        var vertices = new List<Vertex3>
    {
      new(v1.x, v1.y, v1.z),
      new(v2.x, v2.y, v2.z),
      new(v3.x, v3.y, v3.z)
    };
        // Every side of the triangle gets an edge: 0-1, 1-2 and 2-0.
        var edges = new List<Edge3>
    {
      new() {
        V1 = 0,
        V2 = 1
      },
      new() {
        V1 = 1,
        V2 = 2
      },
      new() {
        V1 = 2,
        V2 = 0
      }
    };
        var faces = new List<Triangle3>
    {
      new() {
        V1 = 0,
        V2 = 1,
        V3 = 2
      }
    };

        drawer.DrawMesh(vertices.ToArray(), edges.ToArray(), faces.ToArray());
    }

    public static void SetContour(this IDrawer3D drawer, Color color)
    {
        drawer.SetEdgeColor(color);
    }

    public static void SetMaterial(this IDrawer3D drawer, Material3D material)
    {
        // Every call goes through CreateMaterial first and then selects the name it returns.
        var name = drawer.CreateMaterial(material);
        drawer.SetMaterial(name);
    }

    public static void SetOrigin(this IDrawer3D drawer, double x, double y, double z, double xrot = 0,
      double yrot = 0,
      double zrot = 0)
    {
        // Rotate takes one angle about one axis, so the Euler angles pass through a quaternion to
        // reach an axis and angle. Translate is issued before Rotate, and the two do not generally
        // commute. SetOrigin does no Save; DrawAt supplies it.
        var axis = Quaternion.FromEuler(xrot, yrot, zrot).AxisAngle;
        drawer.Translate(x, y, z);
        drawer.Rotate(axis.Angle, axis.X, axis.Y, axis.Z);
    }

    public static void DrawExtrusion(this IDrawer3D drawer, Vertex3[] points, double elevation,
      bool hasFace = true, bool hasSide = true)
    {
        var p = new Utils.Core3D.SketchPath();
        foreach (var vertex in points)
        {
            // Only X and Y are taken, as floats, and the Z of each input point is ignored.
            p.Add((float)vertex.X, (float)vertex.Y);
        }

        var extrusion = Extrusion.Create(p, (float)elevation, hasFace, hasSide);
        extrusion.Render(drawer);
    }

    public static void DrawExtrusionOpened(this IDrawer3D drawer, Vertex2[] path, double height)
    {
        var vertices = new List<Vertex3>();
        var edges = new List<Edge3>();
        var edgesFace = new List<Triangle3>();

        // Bottom copies take indices 0..n−1 at z=0 and top copies take n..2n−1 at z=height, so
        // vertex i+n sits above vertex i.
        vertices.AddRange(path.Select(v => new Vertex3(v.X, v.Y, 0)));
        vertices.AddRange(path.Select(v => new Vertex3(v.X, v.Y, height)));

        // Adds n−1 bottom segments, n−1 top ones and n verticals, with no segment from the last
        // point back to the first, so the wall stays open; n=3 gives 0-1, 1-2, 3-4, 4-5, 0-3, 1-4,
        // 2-5.
        for (var i = 0; i < path.Length - 1; i++)
        {
            edges.Add(new Edge3 { V1 = i, V2 = i + 1 });
        }

        for (var i = 0; i < path.Length - 1; i++)
        {
            edges.Add(new Edge3 { V1 = path.Length + i, V2 = path.Length + i + 1 });
        }

        for (var i = 0; i < path.Length; i++)
        {
            edges.Add(new Edge3 { V1 = i, V2 = path.Length + i });
        }

        // Two triangles per segment, so segment 0 with n=3 gives (0,1,3) and (1,4,3); fewer than
        // two points give no faces.
        for (var i = 0; i < path.Length - 1; i++)
        {
            edgesFace.Add(new Triangle3 { V1 = i, V2 = i + 1, V3 = path.Length + i });
            edgesFace.Add(new Triangle3 { V1 = i + 1, V2 = path.Length + i + 1, V3 = path.Length + i });
        }

        drawer.DrawMesh(vertices.ToArray(), edges.ToArray(), edgesFace.ToArray());
    }

    public static void DrawFace(this IDrawer3D drawer, params Vertex3[] points)
    {
        // Exact triangulation runs only when the thread's quality asks for it, and a null result
        // from it also falls back to the fan.
        var triangles = Drawing3DQuality.Current.ExactFaceTriangulation
            ? PolygonTriangulator.Triangulate(points)
            : null;
        var edges = new List<Edge3>();

        if (triangles == null)
        {
            triangles = new List<Triangle3>();
            // A fan from vertex 0 makes n−2 triangles, so a pentagon gives (0,1,2), (0,2,3),
            // (0,3,4); this covers the polygon correctly when it is convex.
            for (var i = 0; i < points.Length - 2; i++)
            {
                triangles.Add(new Triangle3 { V1 = 0, V2 = i + 1, V3 = i + 2 });
            }
        }
        for (var i = 0; i < points.Length - 1; i++)
        {
            edges.Add(new Edge3 { V1 = i, V2 = i + 1 });
        }
        // Closes the outline with an edge from the last point back to the first.
        edges.Add(new Edge3 { V1 = points.Length - 1, V2 = 0 });

        drawer.DrawMesh(points, edges.ToArray(), triangles.ToArray());
    }

    public static void DrawLabel(this IDrawer3D drawer, System.Drawing.Image image, double width,
      double height)
    {
        drawer.Save();
        // Shifts 0.025 along z in the current frame; Save and Restore keep the shift from reaching
        // later calls.
        drawer.Translate(0, 0, 0.025);
        drawer.DrawImage(image, width, height);
        drawer.Restore();
    }

    public static void DrawAt(this IDrawer3D drawer, double x, double y, double z, double xrot,
      double yrot, double zrot, Action<IDrawer3D> action)
    {
        drawer.Save();
        drawer.SetOrigin(x, y, z, xrot, yrot, zrot);
        action(drawer);
        drawer.Restore();
    }

    public static void DrawAt(this IDrawer3D drawer, double x, double y, double z,
      Action<IDrawer3D> action)
    {
        drawer.DrawAt(x, y, z, 0, 0, 0, action);
    }
}
