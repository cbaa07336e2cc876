// Eyeshot stand-in (see StandIn.cs): the document and its collections, materials and lights.
// They hold what the code puts in them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot
{
    public class EntityList : List<Entity>
    {
        /// <summary>
        /// Rebuilds the entities' render data, which the stand-in does not keep.
        /// </summary>
        public void Regen()
        {
        }
    }

    public class Block
    {
        public Block(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// The point of the block's space that a reference puts at its insertion point.
        /// </summary>
        public Point3D BasePoint { get; internal set; } = new Point3D(0, 0, 0);

        public EntityList Entities { get; } = new EntityList();
    }

    public class BlockKeyedCollection : KeyedCollection<string, Block>
    {
        protected override string GetKeyForItem(Block item)
        {
            return item.Name;
        }
    }

    public class Layer
    {
        public Layer(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool Visible { get; set; } = true;
    }

    public class LayerKeyedCollection : KeyedCollection<string, Layer>
    {
        public void Add(string name)
        {
            Add(new Layer(name));
        }

        public void TurnOn(string name)
        {
            this[name].Visible = true;
        }

        public void TurnOff(string name)
        {
            this[name].Visible = false;
        }

        protected override string GetKeyForItem(Layer item)
        {
            return item.Name;
        }
    }

    public class Material
    {
        internal Material()
        {
        }

        /// <summary>
        /// A material named name with the encoded texture image.
        /// </summary>
        public Material(string name, byte[] image)
        {
            Name = name;
            TextureImage = image;
        }

        public string Name { get; }

        internal byte[] TextureImage { get; }

        public Color Diffuse { get; set; } = Color.White;

        public Color Specular { get; set; } = Color.Black;

        public float Shininess { get; set; }

        public float Environment { get; set; }

        public textureFilteringFunctionType MinifyingFunction { get; set; }

        public textureFilteringFunctionType MagnifyingFunction { get; set; }
    }

    public class MaterialKeyedCollection : KeyedCollection<string, Material>
    {
        /// <summary>
        /// Adds a material named name with the encoded texture image; a name already there throws.
        /// </summary>
        public void Add(string name, byte[] image)
        {
            Add(new Material(name, image));
        }

        protected override string GetKeyForItem(Material item)
        {
            return item.Name;
        }
    }

    public class LightSettings
    {
        public Color Color { get; set; }

        public Color Specular { get; set; }

        public Vector3D Direction { get; set; }

        public bool Stationary { get; set; }

        public bool Active { get; set; }

        public bool YieldShadow { get; set; }

        public lightType Type { get; set; }
    }

    public class DesignDocument
    {
        public EntityList Entities { get; } = new EntityList();

        public BlockKeyedCollection Blocks { get; } = new BlockKeyedCollection();

        public LayerKeyedCollection Layers { get; } = new LayerKeyedCollection();

        public MaterialKeyedCollection Materials { get; } = new MaterialKeyedCollection();
    }

    public enum viewType { Top }

    public class HiddenLinesViewSettings
    {
        public HiddenLinesViewSettings(viewType view, DesignDocument document)
        {
            View = view;
            Document = document;
        }

        internal viewType View { get; }

        internal DesignDocument Document { get; }
    }

    /// <summary>
    /// A drawing of the document's outlines as seen from one side.
    /// </summary>
    public abstract class HiddenLinesView
    {
        protected HiddenLinesView(HiddenLinesViewSettings settings)
        {
            Settings = settings;
        }

        internal HiddenLinesViewSettings Settings { get; }

        public abstract void DoWork();
    }
}
