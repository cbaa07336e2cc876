/*
 * Collects the meshes and other entities drawn inside one group or block and reduces them to fewer
 * entities. Merge sorts the meshes into sets that share colour method, mesh nature and material
 * name, plus colour when splitByColor is set. Each set is joined into its first mesh. The result
 * lists the merged meshes first, then the other entities in the order they were added. If joining
 * a set throws, that set's meshes come back unjoined.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;

namespace Foundation.Platform.Windows
{
    public class EyeshotMeshCollection
    {
        #region Methods

        public void AddMesh(Mesh mesh)
        {
            _meshes.Add(mesh);
        }

        public void AddEntity(Entity entity)
        {
            _entities.Add(entity);
        }

        public IEnumerable<devDept.Eyeshot.Entities.Entity> Merge(bool splitByColor = false)
        {
            var list = new List<devDept.Eyeshot.Entities.Entity>();

            // Without splitByColor, colour is left out of the key. A red and a blue mesh with the
            // same method, nature and material are then joined, and the composite keeps the first
            // mesh's own properties.
            var groupedMeshes = _meshes.GroupBy(x => Tuple.Create(x.ColorMethod, x.MeshNature, x.MaterialName, splitByColor ? x.Color : Color.Empty));

            // AddRange enumerates the lazy static Merge here, so all the merging work happens
            // during this call.
            list.AddRange(groupedMeshes.SelectMany(Merge));
            list.AddRange(_entities);

            return list;
        }

        #endregion

        #region Implementation

        private readonly List<Mesh> _meshes = new List<Mesh>();
        private readonly List<Entity> _entities = new List<Entity>();

        #endregion

        #region Static Methods

        /// <summary>
        /// The first mesh is reused as the composite, so it is changed in place.
        /// </summary>
        private static IEnumerable<Mesh> Merge(IEnumerable<Mesh> meshes)
        {
            var meshesList = meshes.ToList();
            Mesh composite = meshesList.FirstOrDefault();

            if (composite != null)
            {
                try
                {
                    for (int i = 1; i < meshesList.Count; i++)
                    {
                        composite.MergeWith(meshesList[i], false, true);
                    }

                    // Welds vertices closer than 1e-7 so joined pieces share points. Smooth
                    // natures then get fresh normals across the seams, and edges are rebuilt for
                    // the combined shape.
                    composite.Weld(1e-7, false);

                    if (composite.MeshNature == Mesh.natureType.RichSmooth
                        || composite.MeshNature == Mesh.natureType.LightWeightSmooth)
                    {
                        composite.UpdateNormals();
                    }

                    composite.EdgeStyle = Mesh.edgeStyleType.AllEdges;
                    composite.ComputeEdges();
                }
                catch
                {
                    composite = null;
                }
            }

            if (composite != null)
            {
                yield return composite;
            }
            else
            {
                foreach (var mesh in meshesList)
                {
                    yield return mesh;
                }
            }
        }

        #endregion
    }
}
