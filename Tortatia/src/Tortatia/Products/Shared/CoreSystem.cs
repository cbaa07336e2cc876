/*
 * Abstract base for a placed product system: subclasses must supply plan drawing and
 * bill-of-materials calculation, and they may override the many empty hooks for elevation,
 * rendering, properties and lifecycle. It holds the linked 2D object, which doubles as the
 * ISystemRef that supplies the name, along with a zone rectangle, feature flags, annotations and
 * an elevation helper. Clone copies the object through the serializer, then restores the link, the
 * zone and the current elevation context.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utils.AddIns;
using Utils.Core;
using Utils.UI;

namespace Tortatia.Products.Shared
{
    public abstract class CoreSystem : BaseObject, IDrawable
    {
        /// <summary>
        /// Flags read by HasFeature. AddFeature is private, so subclasses can drop flags with
        /// RemoveFeature but cannot add new ones.
        /// </summary>
        private readonly System.Collections.Generic.List<string> Features = new System.Collections.Generic.List<string>();
        protected AnnotationManager AnnotationManager;
        protected ElevationUtility ElevationUtility;
        public float Height;
        public bool IsNew;
        /// <summary>
        /// Linked 2D object; SystemRef exposes the same reference cast to ISystemRef.
        /// </summary>
        protected Object2D System;
        public string UUID;
        public float Width;
        public float X;
        public float Y;
        public System.Drawing.RectangleF Zone;
        public CustomOption<int> SeismicZone = new CustomOption<int>(0);
        public SprinklerInfo Sprinkler = new SprinklerInfo();
        protected GenericCollection<Object2D> SubObjects = new GenericCollection<Object2D>();

        /// <summary>
        /// Both directions use as-casts: reading gives null when the object is not an ISystemRef,
        /// and assigning a value that is not an Object2D sets System to null.
        /// </summary>
        public ISystemRef SystemRef
        {
            get { return System as ISystemRef; }
            set { System = value as Object2D; }
        }

        /// <summary>
        /// The annotation manager receives this instance when it is constructed.
        /// </summary>
        public CoreSystem()
        {
            ElevationUtility = new ElevationUtility();
            AnnotationManager = new AnnotationManager(this);
        }

        public virtual void AfterOpen()
        {
        }

        public virtual void BeforePaint(IGraphics2D drawer)
        {
        }

        public virtual void BeforeSave()
        {
        }

        public virtual void BuildSubObjects()
        {
            SubObjects.Clear();
        }

        /// <summary>
        /// After the serializer clone, SystemRef and Zone are assigned from the source, and Rebind
        /// lets subclasses reconnect internal references. Finally the clone's elevation utility is
        /// set to this system's current context index; each GetElevationUtility call reinitializes
        /// its helper against its own system.
        /// </summary>
        public virtual CoreSystem Clone()
        {
            var clone = MoDrawSerializer.Instance.Clone<CoreSystem>(this);
            clone.SystemRef = SystemRef;
            clone.Zone = Zone;
            clone.Rebind();
            var ec = clone.GetElevationUtility();
            var me = GetElevationUtility();
            ec.SetElevationContext(me.GetCurrentContextIndex());
            return clone;
        }

        public virtual DialogResult Customize()
        {
            return DialogResult.None;
        }

        public virtual string Description()
        {
            return "";
        }

        public virtual void DrawElevation(IGraphics2D drawer, ElevationContext context)
        {
        }

        /// <summary>
        /// Save and Restore bracket the color changes so the caller's drawer state is left as it
        /// was; the gray text background is set only in the Layout view.
        /// </summary>
        public void DrawName(IGraphics2D drawer, float x, float y)
        {
            drawer.Save();
            drawer.SetTextColor(Color.DarkMagenta);
            if (RoomView.Current == RoomView.View.Layout)
                drawer.SetBkTextColor(Color.DarkGray);
            drawer.DrawText(x, y, GetName(), true);
            drawer.Restore();
        }

        public AnnotationManager GetAnnotationManager()
        {
            return AnnotationManager;
        }

        public virtual SystemChoices GetChoices()
        {
            return new SystemChoices();
        }

        public virtual string GetCoreName()
        {
            return "";
        }

        public virtual RectangleF GetElevationSize(ElevationContext context)
        {
            return new RectangleF(0, 0, 0, 0);
        }

        /// <summary>
        /// Initialize runs on every call, so the helper returned is always bound to this system.
        /// </summary>
        public ElevationUtility GetElevationUtility()
        {
            ElevationUtility.Initialize(this);
            return ElevationUtility;
        }

        public virtual GenericCollection<string> GetLegendItems()
        {
            return new GenericCollection<string>();
        }

        /// <summary>
        /// Empty string when no object is linked.
        /// </summary>
        public string GetName()
        {
            if (System != null)
            {
                return System.GetName();
            }
            return "";
        }

        public Dimension2D GetNamedDimension(string name)
        {
            return AnnotationsCommand.GetNamedAnnotation(GetAnnotationManager().Annotations(), name).Dimension;
        }

        public Comment2D GetNamedComment(string name)
        {
            return AnnotationsCommand.GetNamedCommentAnnotation(GetAnnotationManager().Annotations(), name).Comment;
        }

        public virtual string GetProductName()
        {
            return "";
        }

        public virtual PointF GetRearPoint()
        {
            return PointF.Empty;
        }

        public virtual Region GetRegion(Object2D system)
        {
            return null;
        }

        public GenericCollection<Object2D> GetSubObjects()
        {
            return SubObjects;
        }

        /// <summary>
        /// Generated on the first request when null or empty and then kept, so later calls return
        /// the same value.
        /// </summary>
        public string GetUuid()
        {
            if (String.IsNullOrEmpty(UUID))
            {
                UUID = Guid.NewGuid().ToString();
            }
            return UUID;
        }

        public RectangleF GetZone()
        {
            return Zone;
        }

        public bool HasFeature(string feature)
        {
            return Features.Contains(feature);
        }

        public virtual void Initialize()
        {
        }

        public virtual void InitializeContextMenu(MenuCommand contextMenu)
        {
        }

        public virtual void InitializeDetails()
        {
        }

        /// <summary>
        /// Clearing first means every call leaves exactly these five flags, undoing any earlier
        /// RemoveFeature.
        /// </summary>
        public virtual void InitializeFeatures()
        {
            ClearFeature();
            AddFeature("SHOW_ROW");
            AddFeature("SHOW_ROW_ADDNEW");
            AddFeature("SHOW_CARRIAGE");
            AddFeature("SHOW_SECTION");
            AddFeature("SHOW_SECTION_PROPERTIES");
        }

        /// <summary>
        /// The public entry runs the protected overload with doConfigure set to true.
        /// </summary>
        public virtual void InitializeZone()
        {
            InitializeZone(true);
        }

        public virtual void MouseSelect(PointF point)
        {
        }

        /// <summary>
        /// System must be set and must implement ISystemRef; otherwise SystemRef is null and this
        /// throws NullReferenceException.
        /// </summary>
        public void ReLink()
        {
            SystemRef.AttachSystem(this);
        }

        public virtual void Render(IDrawer3D drawer)
        {
        }

        public virtual DialogResult ShowProperties()
        {
            return DialogResult.None;
        }

        public virtual void Validate()
        {
        }

        /// <summary>
        /// The top view is the plan, so this draws the subclass's plan.
        /// </summary>
        public void DrawTop(IGraphics2D g)
        {
            DrawPlan(g);
        }

        public virtual void DrawFront(IGraphics2D g)
        {
        }

        public virtual void DrawSide(IGraphics2D g)
        {
        }

        protected virtual void InitializeZone(bool doConfigure)
        {
        }

        protected virtual void Rebind()
        {
        }

        protected void SetZone(RectangleF zone)
        {
            Zone = zone;
        }

        protected void RemoveFeature(string feature)
        {
            Features.Remove(feature);
        }

        /// <summary>
        /// Skips duplicates so each flag appears at most once.
        /// </summary>
        private void AddFeature(string feature)
        {
            if (!Features.Contains(feature))
            {
                Features.Add(feature);
            }
        }

        private void ClearFeature()
        {
            Features.Clear();
        }

        protected abstract void DrawPlan(IGraphics2D drawer);

        public abstract void Calculate(BOM quote);

        public virtual int GetMinimalProductType()
        {
            return 0;
        }
    }
}
