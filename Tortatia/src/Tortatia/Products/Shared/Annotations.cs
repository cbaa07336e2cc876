/*
 * Holds a system's drawing annotations. AnnotationComment and AnnotationDimension pair a group
 * name with a 2D comment or dimension. Annotations gathers the named comments, dimensions and
 * collections, and AnnotationsCommand.Initialize sets them up when an Annotations is constructed.
 * AnnotationManager refreshes and returns the annotations of the system's SystemRef, and switches
 * the visibility of all of the system's dimensions and comments before redrawing the canvas.
 */
using Foundation.Canvas;
using Utils.Core;
using Utils.UI;

namespace Tortatia.Products.Shared
{
    public class AnnotationComment
    {
        public string Group;

        public Comment2D Comment = new Comment2D();
    }

    public class AnnotationDimension
    {
        public string Group;

        public Dimension2D Dimension = new Dimension2D();
    }

    public class AnnotationManager
    {
        private readonly CoreSystem System;

        public AnnotationManager(CoreSystem system)
        {
            System = system;
        }

        /// <summary>
        /// When SystemRef is null, returns a new Annotations that is attached to nothing. Otherwise
        /// it updates the referenced annotations against this system, then returns that same object
        /// through a second GetAnnotations call.
        /// </summary>
        public Annotations Annotations()
        {
            var systemRef = System.SystemRef;
            if (systemRef != null)
            {
                AnnotationsCommand.UpdateAnnotations(systemRef.GetAnnotations(), System);
                return systemRef.GetAnnotations();
            }

            return new Annotations();
        }

        /// <summary>
        /// Sub-objects are rebuilt first so that the loop sees the current set. The checks match
        /// exact types, so objects of types derived from Dimension2D or Comment2D keep their
        /// visibility. The redraw then shows the change.
        /// </summary>
        public void ShowAllCommentsAndDimensions(bool Visibility)
        {
            System.BuildSubObjects();

            foreach (var item in System.GetSubObjects())
            {
                if (item.GetType() == typeof(Dimension2D))
                    item.IsVisible = Visibility;

                if (item.GetType() == typeof(Comment2D))
                    item.IsVisible = Visibility;
            }

            CanvasEnvironment.Redraw();
        }

        /// <summary>
        /// Shorthand that makes every dimension and comment visible.
        /// </summary>
        public void ShowAllCommentsAndDimensions()
        {
            ShowAllCommentsAndDimensions(true);
        }
    }

    /// <summary>
    ///     +  <see cref="CarriageAnnotation" />
    ///     +  <see cref="RowAnnotation" />
    /// </summary>
    public class Annotations
    {
        // D
        public GenericCollection<CarriageAnnotation> CarriageAnnotations = new GenericCollection<CarriageAnnotation>();

        public FormattedComment2D CmtDetails = new FormattedComment2D(false);

        public Comment2D CmtFullBackPanelLeft = new Comment2D();

        public Comment2D CmtFullBackPanelRight = new Comment2D();

        public Comment2D CmtLockingPin = new Comment2D();
        public Comment2D CmtPower = new Comment2D();

        public Comment2D CmtRamp = new Comment2D();

        public Comment2D CmtRearRamp = new Comment2D();
        public Dimension2D DimBetweenWallCarriage = new Dimension2D();

        public Dimension2D DimCarriageLength = new Dimension2D();

        public Dimension2D DimFloorWidth = new Dimension2D();
        public Dimension2D DimFullLength = new Dimension2D();
        public Dimension2D DimFullWidth = new Dimension2D();
        public Dimension2D DimFrontRail = new Dimension2D();
        public Dimension2D DimHandleLength = new Dimension2D();
        public Dimension2D DimLastRail = new Dimension2D();
        public GenericCollection<Dimension2D> DimLesRails = new GenericCollection<Dimension2D>();
        public Dimension2D DimRail = new Dimension2D();
        public Dimension2D DimRearRail = new Dimension2D();
        public GenericCollection<Dimension2D> DimRailX = new GenericCollection<Dimension2D>();

        public Dimension2D DimTopRail = new Dimension2D();

        // C
        public GenericCollection<AnnotationComment> ElevationComments = new GenericCollection<AnnotationComment>();

        // A
        public GenericCollection<AnnotationDimension> ElevationDimensions = new GenericCollection<AnnotationDimension>();

        // B
        public GenericCollection<RowAnnotation> RowAnnotations = new GenericCollection<RowAnnotation>();
        public GenericCollection<NamedAnnotation> NamedAnnotations = new GenericCollection<NamedAnnotation>();
        public GenericCollection<NamedCommentAnnotation> NamedCommentAnnotations = new GenericCollection<NamedCommentAnnotation>();

        /// <summary>
        /// The field initializers above run before this body, so Initialize receives fully created
        /// collections and objects.
        /// </summary>
        public Annotations()
        {
            AnnotationsCommand.Initialize(this);
        }
    }
}
