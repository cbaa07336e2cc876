/*
 * Turns drawing calls made through IDrawer3D into Eyeshot entities, blocks, layers and materials,
 * and hands them to a DesignDocument when Finish runs. A context stack holds the current matrix,
 * material name and texture scale. Save pushes a clone of the context and Restore pops it back.
 * Mesh vertices are moved into place by the matrix as they are drawn. Block references, cylinders,
 * pipes and images get the matrix as an Eyeshot transformation instead. New entities go into the
 * open group or block, which EyeshotMeshCollection merges when it ends, or else straight into the
 * entity list under the current layer. SetModel must be called before DrawImage and before Finish,
 * since both write into the model.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Foundation.Drawing3D;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Graphics;
using System.Drawing.Imaging;
using System.Linq;

namespace Foundation.Platform.Windows
{
    public class EyeshotGraphics3D : IDrawer3D
    {
        /// <summary>
        /// Uses the shared static Legacy instance, so changing its settable properties affects
        /// every drawer built with this constructor.
        /// </summary>
        public EyeshotGraphics3D() : this(EyeshotRenderOptions.Legacy)
        {
        }

        public EyeshotGraphics3D(EyeshotRenderOptions options)
        {
            Options = options;

            Layers = new List<string>();
            Materials = new Dictionary<string, Material3D>();
            Images = new Dictionary<Image, string>();

            Blocks = new BlockKeyedCollection();
            Entities = new EntityList();

            // Fallback for meshes and entities drawn with no material set, or with a name that
            // CreateMaterial never returned.
            DefaultMaterial = Material3D.GetFromColor(Color.Empty, false, false);

            StackGroup = new Stack<EyeshotMeshCollection>();
            StackBlockNames = new Stack<string>();
            Contexts = new Stack<Context>();
            // Contexts starts empty, so a Restore without a matching Save makes Stack.Pop throw
            // InvalidOperationException.
            CurrentContext = new Context();
        }

        #region Methods

        /// <summary>
        /// The enclosing group is pushed so that EndGroup can hand it back. At top level
        /// CurrentGroup is null and nothing is pushed.
        /// </summary>
        public void BeginGroup()
        {
            if (CurrentGroup != null)
            {
                StackGroup.Push(CurrentGroup);
            }

            CurrentGroup = new EyeshotMeshCollection();
        }

        /// <summary>
        /// A name already in Blocks makes this a no-op, and the delegate is not invoked. The matrix
        /// is reset inside Save/Restore so the block's contents are built in block-local
        /// coordinates. The caller's matrix comes back afterwards, and InsertBlock places the block
        /// with it.
        /// </summary>
        public void CreateBlock(string blockName, Action<IDrawer3D> renderDelegate)
        {
            if (BeginBlock(blockName))
            {
                Save();
                CurrentContext.Matrix.Reset();
                renderDelegate.Invoke(this);
                Restore();
                EndBlock();
            }
        }

        /// <summary>
        /// Needs a matching BeginGroup, because CurrentGroup is dereferenced here. With SolidColors
        /// on, meshes of different colours stay separate.
        /// </summary>
        public void EndGroup()
        {
            var entities = CurrentGroup.Merge(Options.SolidColors).ToList();
            // The group is popped before the entities are added, so AddEntity below targets the
            // enclosing group rather than the one being closed.
            CurrentGroup = StackGroup.Count > 0 ? StackGroup.Pop() : null;

            foreach (var entity in entities)
            {
                // With NestGroups the merged entities go into the enclosing group (or the model if
                // none); otherwise they bypass any outer group, unless a block is being built.
                if (Options.NestGroups || CurrentBlockName != null)
                {
                    AddEntity(entity);
                }
                else
                {
                    AddEntityDirect(entity);
                }
            }
        }

        public void SetMaterial(string name)
        {
            CurrentContext.Material = name;
        }

        public void SetTextureScale(double scaleX, double scaleY)
        {
            CurrentContext.TextureScaleX = scaleX;
            CurrentContext.TextureScaleY = scaleY;
        }

        public void SetEdgeColor(Color color)
        {
        }

        public void Save()
        {
            // Calls must pair with Restore in last-in, first-out order. CreateBlock relies on this
            // to protect the caller's matrix.
            Contexts.Push(CurrentContext.Clone());
        }

        public void Restore()
        {
            CurrentContext = Contexts.Pop();
        }

        public void Translate(double x, double y, double z)
        {
            CurrentContext.Matrix.Translate((float)x, (float)y, (float)z);
        }

        public void Rotate(double angle, double x, double y, double z)
        {
            // The axis is negated before it reaches the matrix. Rotating by an angle about -axis
            // is the same as rotating by the opposite angle about axis, so the turn runs the other
            // way from the matrix's own convention.
            CurrentContext.Matrix.Rotate((float)angle, (float)-x, (float)-y, (float)-z);
        }

        public void Scale(double x, double y, double z)
        {
            CurrentContext.Matrix.Scale((float)x, (float)y, (float)z);
        }

        /// <summary>
        /// Requires SetModel. Only non-solid materials are registered. Layers are added only when
        /// the model lacks them. Blocks are added in the order they were finished, which puts
        /// nested blocks before the blocks that contain them.
        /// </summary>
        public void Finish()
        {
            InitializeMaterials();
            InitializeLayers();
            InitializeBlocks();
            Model.Entities.AddRange(GetEntities());
        }

        public EntityList GetEntities()
        {
            return Entities;
        }

        public void InsertBlock(string name)
        {
            // The reference sits at the origin with zero rotation. All placement comes from the
            // transformation built from the current matrix.
            var block = new BlockReference(0, 0, 0, name, 0)
            {
                Transformation = GetTransformation(CurrentContext.Matrix)
            };

            // The IEntity overload sets only colour and colour method, so a block reference gets
            // no texture mapping.
            ApplyMaterial(block);
            AddEntity(block);
        }

        /// <summary>
        /// Searches with ==, so a material equal to a registered one reuses that name. New names
        /// are the count at the time of the call: "0", then "1", and so on. Nothing is ever
        /// removed, so the names stay unique.
        /// </summary>
        public string CreateMaterial(Material3D material)
        {
            foreach (var pair in Materials)
            {
                if (pair.Value == material)
                {
                    return pair.Key;
                }
            }

            var name = Materials.Count.ToString();
            Materials.Add(name, material);

            return name;
        }

        /// <summary>
        /// A name may be added more than once. InitializeLayers skips names the model already has.
        /// The layer is stamped when an entity reaches AddEntityDirect, not when it is drawn, so
        /// grouped meshes get the layer current at EndGroup.
        /// </summary>
        public void SetLayer(string layerName)
        {
            CurrentLayer = layerName;
            Layers.Add(layerName);
        }

        public void SetModel(DesignDocument model)
        {
            Model = model;
        }

        #endregion

        #region Methods (2)

        /// <summary>
        /// Vertices become world points through the current matrix. Triangles keep their indices,
        /// so every index must be below the vertex count.
        /// </summary>
        public void DrawMesh(Vertex3[] vertices, Edge3[] edges, Triangle3[] triangles)
        {
            var vtx = vertices.Select(VectorSelector).ToList();
            var tris = triangles.Select(IndexTriangleSelector).ToList();
            var mesh = CreateMesh(vtx, tris);
            AddMesh(mesh);
        }

        #endregion

        /// <summary>
        /// Layer names in the order of SetLayer calls, duplicates included.
        /// </summary>
        protected readonly List<string> Layers;

        protected readonly Dictionary<string, Material3D> Materials;
        /// <summary>
        /// Maps each Image to its generated material name so the same image is registered only
        /// once. The key uses Image's default equality.
        /// </summary>
        protected readonly Dictionary<Image, string> Images;
        /// <summary>
        /// Top-level output that GetEntities returns and Finish copies into the model.
        /// </summary>
        protected readonly EntityList Entities;
        protected readonly Material3D DefaultMaterial;
        /// <summary>
        /// Saved outer groups and block names, pushed by BeginGroup and BeginBlock and popped by
        /// EndGroup and EndBlock.
        /// </summary>
        protected readonly Stack<EyeshotMeshCollection> StackGroup;
        protected readonly Stack<string> StackBlockNames;

        /// <summary>
        /// Only finished blocks. BeginBlock checks it for duplicate names.
        /// </summary>
        internal readonly BlockKeyedCollection Blocks;

        protected DesignDocument Model;
        protected readonly EyeshotRenderOptions Options;

        internal Stack<Context> Contexts;
        internal Context CurrentContext;

        /// <summary>
        /// Null when no group or block is open, in which case entities go straight to Entities.
        /// </summary>
        protected EyeshotMeshCollection CurrentGroup;
        protected string CurrentBlockName;
        protected string CurrentLayer;

        /// <summary>
        /// Flat shading keeps the shared, indexed vertices. Smooth shading unrolls every triangle
        /// into three points, so two triangles sharing an edge give six points. Eyeshot then
        /// averages normals by area, within SmoothingAngle converted to radians (30° gives about
        /// 0.5236).
        /// </summary>
        private Mesh CreateMesh(List<devDept.Geometry.Point3D> vertices, List<devDept.Geometry.IndexTriangle> triangles)
        {
            if (!Options.SmoothShading)
            {
                if (!Options.TintedEdges)
                {
                    return new Mesh(vertices, triangles);
                }
                else
                {
                    return new TintedEdgesMesh(vertices, triangles);
                }
            }
            else
            {
                var vertexArray = new devDept.Geometry.Point3D[triangles.Count * 3];

                for (int i = 0; i < triangles.Count; i++)
                {
                    vertexArray[i * 3] = vertices[triangles[i].V1];
                    vertexArray[i * 3 + 1] = vertices[triangles[i].V2];
                    vertexArray[i * 3 + 2] = vertices[triangles[i].V3];
                }

                var mesh = Options.TintedEdges
                    ? new TintedEdgesMesh(devDept.Eyeshot.Entities.Mesh.natureType.RichSmooth, devDept.Eyeshot.Entities.Mesh.edgeStyleType.AllEdges)
                    : new devDept.Eyeshot.Entities.Mesh(devDept.Eyeshot.Entities.Mesh.natureType.RichSmooth, devDept.Eyeshot.Entities.Mesh.edgeStyleType.AllEdges);

                mesh.FromTriangles(vertexArray);
                mesh.NormalAveragingMode = devDept.Eyeshot.Entities.Mesh.normalAveragingType.AreaWeighted;
                mesh.SmoothingAngle = Options.SmoothingAngle * Math.PI / 180.0;
                mesh.EdgeStyle = devDept.Eyeshot.Entities.Mesh.edgeStyleType.AllEdges;
                mesh.UpdateNormals();

                return mesh;
            }
        }

        /// <summary>
        /// Returns false for a name already in Blocks, and CreateBlock then skips the delegate.
        /// Otherwise it saves the open group and block name so blocks can nest, and starts an empty
        /// group for the new block's contents.
        /// </summary>
        protected bool BeginBlock(string blockName)
        {
            if (Blocks.Contains(blockName))
            {
                return false;
            }

            if (CurrentGroup != null)
            {
                StackGroup.Push(CurrentGroup);
            }

            if (CurrentBlockName != null)
            {
                StackBlockNames.Push(CurrentBlockName);
            }

            CurrentGroup = new EyeshotMeshCollection();
            CurrentBlockName = blockName;

            return true;
        }

        /// <summary>
        /// The block's merged entities are added to it directly, so they never pass through
        /// AddEntityDirect and get no layer name. The outer block name and group are then restored.
        /// </summary>
        protected void EndBlock()
        {
            var block = new Block(CurrentBlockName);

            foreach (var entity in CurrentGroup.Merge(Options.SolidColors))
            {
                block.Entities.Add(entity);
            }

            Blocks.Add(block);

            CurrentBlockName = StackBlockNames.Count > 0 ? StackBlockNames.Pop() : null;
            CurrentGroup = StackGroup.Count > 0 ? StackGroup.Pop() : null;
        }

        private void InitializeBlocks()
        {
            foreach (var block in Blocks)
            {
                Model.Blocks.Add(block);
            }
        }

        private void InitializeLayers()
        {
            foreach (var layerName in Layers)
            {
                if (!Model.Layers.Contains(layerName))
                {
                    Model.Layers.Add(layerName);
                }
            }
        }

        /// <summary>
        /// Solid-colour materials are skipped because ApplyMaterial already writes their colour
        /// onto each mesh. Names therefore register only textured or colourless materials.
        /// </summary>
        private void InitializeMaterials()
        {
            foreach (var pair in Materials)
            {
                var name = pair.Key;
                var material = pair.Value;

                if (!IsSolidColor(material))
                {
                    AddMaterial(name, material);
                }
            }
        }

        /// <summary>
        /// Any exception here, such as a material without an image, leaves that material out of the
        /// model and lets Finish continue.
        /// </summary>
        private void AddMaterial(string name, Material3D material)
        {
            try
            {
                Model.Materials.Add(name, material.Image.ToByteArray());

                if (material.Transparency)
                {
                    Model.Materials[name].Diffuse = Color.FromArgb(254, Color.White);
                }

                SetMaterialQuality(Model.Materials[name], material.HasImage);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Applies the finish and reflections chosen in the options. When mipmaps are on, it also
        /// sets trilinear minification and linear magnification.
        /// </summary>
        private void SetMaterialQuality(Material material, bool hasImage)
        {
            Canvas3DLook.ApplyFinish(material, Options.MaterialFinish, Options.EnvironmentReflections, hasImage);

            if (Options.TextureMipmaps)
            {
                material.MinifyingFunction = textureFilteringFunctionType.LinearMipmapLinear;
                material.MagnifyingFunction = textureFilteringFunctionType.Linear;
            }
        }

        /// <summary>
        /// True only when the SolidColors option is on and the material has no image but a
        /// non-empty colour.
        /// </summary>
        private bool IsSolidColor(Material3D material)
        {
            return Options.SolidColors && !material.HasImage && !material.Color.IsEmpty;
        }

        private Material3D GetCurrentMaterial()
        {
            if (CurrentContext.Material == null)
            {
                return DefaultMaterial;
            }

            if (!Materials.ContainsKey(CurrentContext.Material))
            {
                return DefaultMaterial;
            }

            return Materials[CurrentContext.Material];
        }

        /// <summary>
        /// Coordinates are narrowed to float before the matrix transform, so world positions carry
        /// single-precision rounding.
        /// </summary>
        private devDept.Geometry.Point3D VectorSelector(Vertex3 vector)
        {
            var vtx = new Utils.Core.Vertex3D { x = (float)vector.X, y = (float)vector.Y, z = (float)vector.Z };
            vtx = CurrentContext.Matrix.TransformVertex(vtx);
            return new devDept.Geometry.Point3D(vtx.x, vtx.y, vtx.z);
        }

        private static devDept.Geometry.IndexTriangle IndexTriangleSelector(Triangle3 v)
        {
            return new devDept.Geometry.IndexTriangle(v.V1, v.V2, v.V3);
        }

        /// <summary>
        /// Non-mesh entities go to the group's entity list, which is passed through unmerged.
        /// AddMesh sends meshes to the mesh list, which does get merged.
        /// </summary>
        private void AddEntity(Entity entity)
        {
            if (CurrentGroup == null)
            {
                AddEntityDirect(entity);
            }
            else
            {
                CurrentGroup.AddEntity(entity);
            }
        }

        private void AddEntityDirect(devDept.Eyeshot.Entities.Entity entity)
        {
            entity.LayerName = CurrentLayer ?? "";
            Entities.Add(entity);
        }

        private void ApplyMaterial(IEntity entity)
        {
            var material = GetCurrentMaterial();

            entity.ColorMethod = material.IsParent ? colorMethodType.byParent : colorMethodType.byLayer;
            entity.Color = material.Color;
        }

        /// <summary>
        /// A texture is mapped only when the material has an image, the colour is not inherited
        /// from the parent and the material is not a solid colour. In every other case the mesh
        /// just takes the material colour.
        /// </summary>
        private void ApplyMaterial(Mesh mesh)
        {
            var material = GetCurrentMaterial();
            mesh.ColorMethod = material.IsParent ? colorMethodType.byParent : colorMethodType.byLayer;

            if (material.Image is null || mesh.ColorMethod == colorMethodType.byParent || IsSolidColor(material))
            {
                mesh.Color = material.Color;
            }
            else
            {
                mesh.Color = Color.FromArgb(254, Color.White);
                mesh.Color = material.Transparency ? Color.FromArgb(254, Color.White) : Color.White;

                double repeatDistance = material.RepeatDistance;
                var start = new devDept.Geometry.Point3D(0.0, 0.0, 0.0);
                var stop = new devDept.Geometry.Point3D(repeatDistance, repeatDistance, repeatDistance);

                // A positive RepeatDistance maps one texture tile over the box from the origin to
                // (d, d, d). Otherwise the context's texture scale is used.
                if (repeatDistance > 0)
                {
                    mesh.ApplyMaterial(CurrentContext.Material, textureMappingType.Rectangular, 1, 1, start, stop);
                }
                else
                {
                    mesh.ApplyMaterial(CurrentContext.Material, textureMappingType.Rectangular, CurrentContext.TextureScaleX, CurrentContext.TextureScaleY);
                }
            }
        }

        private void AddMesh(Mesh mesh)
        {
            ApplyMaterial(mesh);

            if (CurrentGroup == null)
            {
                AddEntityDirect(mesh);
            }
            else
            {
                CurrentGroup.AddMesh(mesh);
            }
        }

        /// <summary>
        /// Copies the 4x4 matrix row by row into the 16-value array the Eyeshot Transformation
        /// takes.
        /// </summary>
        private static devDept.Geometry.Transformation GetTransformation(Utils.Core.Matrix4x4 modelMatrix)
        {
            return new devDept.Geometry.Transformation(new double[]
            {
                modelMatrix.m00, modelMatrix.m01, modelMatrix.m02, modelMatrix.m03,
                modelMatrix.m10, modelMatrix.m11, modelMatrix.m12, modelMatrix.m13,
                modelMatrix.m20, modelMatrix.m21, modelMatrix.m22, modelMatrix.m23,
                modelMatrix.m30, modelMatrix.m31, modelMatrix.m32, modelMatrix.m33
            }, true);
        }

        /// <summary>
        /// An ellipse on the XY plane is extruded by elevation to make a solid. If Eyeshot throws,
        /// for example on a zero radius, nothing is drawn.
        /// </summary>
        public void DrawCylinder(double radiusX, double radiusY, double elevation)
        {
            try
            {
                var ellipse = new devDept.Eyeshot.Entities.Region(new Ellipse(devDept.Geometry.Plane.XY, radiusX, radiusY));
                var brep = ellipse.ExtrudeAsBrep(elevation, 0, 0);
                brep.TransformBy(GetTransformation(CurrentContext.Matrix));
                ApplyMaterial(brep);
                AddEntity(brep);
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// The vertices are offsets from the previous point, not absolute positions. The swept
        /// solid is then placed with the current matrix.
        /// </summary>
        public void DrawPipe(double radius, Vertex2[] vertices)
        {
            var points = vertices.Select(v => new devDept.Geometry.Vector2D(v.X, v.Y)).ToArray();
            var entity = CreatePipe(radius, points);
            entity.TransformBy(GetTransformation(CurrentContext.Matrix));
            ApplyMaterial(entity);
            AddEntity(entity);
        }

        private static Entity CreatePipe(double radius, devDept.Geometry.Vector2D[] points)
        {
            // The circular profile lies on the YX plane at the origin, where the path starts, and
            // is swept along the chain of lines.
            var profile = new Circle(devDept.Geometry.Plane.YX, new devDept.Geometry.Point2D(0, 0), radius);
            var sweepPath = new CompositeCurve(GetCurves(points));
            return profile.SweepAsBrep(sweepPath, 0.01, sweepMethodType.BestFit);
        }

        /// <summary>
        /// Builds connected lines on the XZ plane from running sums. Offsets (1,0) and (0,2) give
        /// (0,0)-(1,0) and then (1,0)-(1,2).
        /// </summary>
        private static IEnumerable<Line> GetCurves(devDept.Geometry.Vector2D[] points)
        {
            var previous = new devDept.Geometry.Point2D(0, 0);

            foreach (var vector in points)
            {
                var start = new devDept.Geometry.Point2D(previous.X, previous.Y);
                var stop = new devDept.Geometry.Point2D(previous.X + vector.X, previous.Y + vector.Y);

                yield return new Line(devDept.Geometry.Plane.XZ, start, stop);

                previous = stop;
            }
        }

        /// <summary>
        /// Each new image is registered in the model at once, under "Image.0", "Image.1" and so on.
        /// This is why SetModel must come first. A repeated image reuses its earlier name.
        /// </summary>
        private string GetImageMaterialName(Image image)
        {
            if (Images.ContainsKey(image))
            {
                return Images[image];
            }

            string imageMaterialName = $"Image.{Images.Count}";

            var material = new Material(imageMaterialName, image.ToByteArray())
            {
                Diffuse = Color.FromArgb(254, Color.White)
            };

            if (Options.TextureMipmaps)
            {
                material.MinifyingFunction = textureFilteringFunctionType.LinearMipmapLinear;
                material.MagnifyingFunction = textureFilteringFunctionType.Linear;
            }

            Images.Add(image, imageMaterialName);
            Model.Materials.Add(material);

            return material.Name;
        }

        public void DrawImage(Image image, double width, double height)
        {
            string imageMaterialName = GetImageMaterialName(image);
            // The rectangle mesh has no edges and keeps the image material. It is added as a plain
            // entity, so groups never merge it.
            var mesh = devDept.Eyeshot.Entities.Region.CreateRectangle(width, height, false).ConvertToMesh(0, 0, devDept.Eyeshot.Entities.Mesh.natureType.Smooth, true);
            mesh.Color = Color.White;
            mesh.ColorMethod = colorMethodType.byLayer;
            mesh.EdgeStyle = devDept.Eyeshot.Entities.Mesh.edgeStyleType.None;
            mesh.MaterialName = imageMaterialName;
            // The vertical texture repeat is the aspect ratio. A 200 by 100 image gets 1 across
            // and 0.5 down.
            mesh.ApplyTextureMapping(textureMappingType.Rectangular, 1, height / width);
            mesh.TransformBy(GetTransformation(CurrentContext.Matrix));
            AddEntity(mesh);
        }

        /// <summary>
        /// Combines the given matrix into the current context's matrix in the same way as
        /// Translate, Rotate and Scale.
        /// </summary>
        public void Multiply(Utils.Core.Matrix4x4 matrix)
        {
            CurrentContext.Matrix.Multiply(matrix);
        }
    }
}
