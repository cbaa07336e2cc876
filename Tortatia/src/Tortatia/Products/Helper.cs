/*
 * Extension methods that build product definitions in a fluent style. Most Add methods follow one
 * pattern: create a new instance through its parameterless constructor, let the caller's delegate
 * fill it in, then append it to the target list. Because the item is added only after
 * configuration, a delegate that throws leaves the list unchanged. Setter helpers return their
 * target so calls can be chained. Drawing and mesh content arrives as UTF-8 bytes that are
 * deserialized into segments or meshes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Tortatia.MoDesigner.Geometry;
using Tortatia.MoDesigner.Products;
using Tortatia.MoDesigner.Serializer;

namespace Tortatia.Products
{
    public static class Helper
    {
        public static PropertyRef SetProperty(this ReferenceComponent component, string name, string value)
        {
            // Adds the reference to the component's Properties list and returns it, so further
            // settings can follow.
            return component.Properties.AddPropertyRef(propertyRef =>
            {
                propertyRef.Name = name;
                propertyRef.Value = value;
            });
        }

        public static PropertyDef AddPropertyDef(this ProductDef productDef, Action<PropertyDef> predicate)
        {
            var propertyDef = new PropertyDef();
            predicate(propertyDef);
            productDef.Properties.Add(propertyDef);
            return propertyDef;
        }

        public static void AddComponent<T>(this ProductDef productDef, Action<T> predicate) where T : IComponent, new()
        {
            var component = new T();
            predicate(component);
            productDef.Components.Add(component);
        }

        public static void AddElement2D<T>(this IList<IElement2D> elements, Action<T> predicate) where T : IElement2D, new()
        {
            var element = new T();
            predicate(element);
            elements.Add(element);
        }

        /// <summary>
        /// Unlike the public overload, this one targets the Elements list of a drawing and is what
        /// AddDrawing uses.
        /// </summary>
        private static void AddElement2D<T>(this IDrawing2D drawing2D, Action<T> predicate) where T : IElement2D, new()
        {
            var element = new T();
            predicate(element);
            drawing2D.Elements.Add(element);
        }

        public static void AddDrawing(this IDrawing2D drawing2D, string name, byte[] content)
        {
            drawing2D.AddElement2D<ObjectElement2D>(element2D =>
            {
                element2D.Name = name;
                // Segments are deserialized while the delegate runs, before the element is added,
                // so content that fails to load leaves the drawing without the new element.
                element2D.Segments.AddRange(GetSegments(content));
            });
        }

        /// <summary>
        /// Returns the list rather than the new element, so several AddPoint calls can be chained
        /// on the same path.
        /// </summary>
        public static IList<IPath2D> AddPath2D<T>(this IList<IPath2D> elements, Action<T> predicate) where T : IPath2D, new()
        {
            var element = new T();
            predicate(element);
            elements.Add(element);
            return elements;
        }

        public static void AddTransformation(this IList<Orientation> transformations, Action<Orientation> predicate)
        {
            var transformation = new Orientation();
            predicate(transformation);
            transformations.Add(transformation);
        }

        /// <summary>
        /// Returns the new element itself, which lets callers chain SetRotation or SetMaterial on
        /// it.
        /// </summary>
        public static T AddElement3D<T>(this IList<IElement3D> elements, Action<T> predicate) where T : IElement3D, new()
        {
            var element = new T();
            predicate(element);
            elements.Add(element);
            return element;
        }

        public static ObjectElement3D SetRotation(this ObjectElement3D element3D, string xrot, string yrot, string zrot)
        {
            element3D.XRot = xrot;
            element3D.YRot = yrot;
            element3D.ZRot = zrot;
            return element3D;
        }

        public static ReferenceComponent SetRotation(this ReferenceComponent component, string xrot, string yrot, string zrot)
        {
            component.XRot = xrot;
            component.YRot = yrot;
            component.ZRot = zrot;
            return component;
        }

        public static IList<IPath2D> AddPoint(this IList<IPath2D> path, string x, string y)
        {
            return path.AddPath2D<PointPath2D>(pointPath2D =>
            {
                pointPath2D.X = x;
                pointPath2D.Y = y;
                // Points added through this helper are always absolute coordinates.
                pointPath2D.IsRelative = false;
            });
        }

        public static ReferenceComponent SetLocation(this ReferenceComponent component, string x, string y, string z)
        {
            component.X = x;
            component.Y = y;
            component.Z = z;
            return component;
        }

        public static ObjectElement3D SetMaterial(this ObjectElement3D element3D, string material)
        {
            // The material name is wrapped in double quotes, so wood is stored as the quoted text
            // "wood", matching the quoted form FilterChoice uses for values.
            element3D.Material = "\"" + material + "\"";
            return element3D;
        }

        public static ObjectElement3D AddMesh(this IDrawing3D drawing3D, string name, byte[] content)
        {
            return drawing3D.Elements.AddElement3D<ObjectElement3D>(element3D =>
            {
                element3D.Name = name;
                // A new mesh starts rotated 180 around X with a preset quoted material. The
                // returned element can be passed to SetRotation or SetMaterial to replace both.
                element3D.XRot = "180";
                element3D.YRot = "0";
                element3D.ZRot = "0";
                element3D.Material = "\"104.006\"";
                element3D.Meshes.AddRange(GetMeshes(content));
            });
        }

        public static void Add<T>(this IList<IChoiceSelector> choices, Action<T> predicate) where T : Choice, new()
        {
            var choice = new T();
            predicate(choice);
            // Selector lists hold IChoiceSelector, so the new choice is wrapped in a
            // SingleChoiceSelector before it is added.
            choices.Add(new SingleChoiceSelector(choice));
        }

        public static void Add<T>(this IList<Choice> choices, Action<T> predicate) where T : Choice, new()
        {
            var choice = new T();
            predicate(choice);
            choices.Add(choice);
        }

        public static void Add(this IList<IChoiceSelector> choices, Action<Choice> predicate)
        {
            // Forwards with T fixed to Choice, for callers that need no Choice subclass.
            Add<Choice>(choices, predicate);
        }

        public static void Add(this IList<Choice> choices, Action<Choice> predicate)
        {
            // Same forwarding as above, but for plain Choice lists, where the choice is added
            // without a wrapper.
            Add<Choice>(choices, predicate);
        }

        public static PropertyRef AddPropertyRef(this IList<PropertyRef> propertyRefs, Action<PropertyRef> predicate)
        {
            var propertyRef = new PropertyRef();
            predicate(propertyRef);
            propertyRefs.Add(propertyRef);
            return propertyRef;
        }

        public static void AddPropertyRef(this IList<PropertyRef> propertyRefs, string name, string value)
        {
            propertyRefs.AddPropertyRef(propertyRef =>
            {
                propertyRef.Name = name;
                propertyRef.Value = value;
            });
        }

        public static void AddQuoteLineRef(this IList<QuoteLineRef> quoteLineRefs, Action<QuoteLineRef> predicate)
        {
            var quoteLineRef = new QuoteLineRef();
            predicate(quoteLineRef);
            quoteLineRefs.Add(quoteLineRef);
        }

        public static IEnumerable<Segment2> GetSegments(byte[] content)
        {
            // The bytes are decoded as UTF-8 text and handed to Serializer.Load; the type argument
            // fixes the result as a sequence of segments.
            return Serializer.Load<IEnumerable<Segment2>>(Encoding.UTF8.GetString(content));
        }

        public static IEnumerable<Mesh> GetMeshes(byte[] content)
        {
            // Same decoding as GetSegments, with the result typed as a sequence of meshes.
            return Serializer.Load<IEnumerable<Mesh>>(Encoding.UTF8.GetString(content));
        }
    }
}
