/*
 * Places a core system in the room plan as a drawable, selectable, snappable 2D group object, and
 * lets several plan entries share one core system. An entry with IsRef set is a reference: it
 * holds no core system of its own but is bound through InitializeReference to the main entry at
 * RootSystemIndex, counted among entries that are not refs. Saving nulls the core system on refs
 * and rebinding restores it, so BeforeSave and AfterSave must be called as a pair. Painting runs
 * BeforePaint for snapping, then DrawSystem, which picks the drawing for the current RoomView,
 * draws wall dimensions and draws a collision cross when needed. Count changes add or remove refs
 * in the current room so the number of entries sharing the core system matches a requested total.
 */
namespace Tortatia.MoDraw.Main
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Foundation;
	using Foundation.Canvas;
	using Foundation.Drawing3D;
	using Tortatia.MoClient;
	using Tortatia.MoDraw.Menus;
	using Tortatia.Products.Shared;
	using Utils.Core;
	using Utils.UI;
	using RoomView = Tortatia.Products.Shared.RoomView;

	/// <summary>
	/// Most behaviour is delegated to SystemTortatia, which is the shared state between a main
	/// entry and its refs; several members read it without a null check and so rely on it having
	/// been bound first.
	/// </summary>
	public class SystemRef : GroupObject2D, ISystemRef, INotifyPropertyChanged
	{
		/// <summary>
		/// Holds plan and elevation annotations; GetElevationSubObjects filters the elevation ones
		/// by the current elevation context name.
		/// </summary>
		public Annotations Annotations = new Annotations();

		/// <summary>
		/// When false, the system is drawn as a grey DISABLED box, has no sub-objects and is
		/// skipped by Render.
		/// </summary>
		public bool Enabled = true;
		/// <summary>
		/// Turns off CheckCollision for this entry, so no COLLISION cross is drawn for it.
		/// </summary>
		public bool HasCollisionDetection = true;
		/// <summary>
		/// Guards InitializeReference so the ref is bound only once until ResetReference or
		/// AfterSave clears it.
		/// </summary>
		private bool Initialized;

		/// <summary>
		/// A ref shares its main entry's core system; names, counts and saving treat refs
		/// differently from main entries.
		/// </summary>
		public bool IsRef;

		/// <summary>
		/// Store last selected section to handle shift selection multiple sections
		/// </summary>
		private Section LastSelectedSection;

		public event PropertyChangedEventHandler PropertyChanged;

		public string FullName
		{
			get
			{
				return this.GetFullName();
			}
		}

		public string GetFullName()
		{
			return string.Format(Globalization.GetText("System {0}"), this.GetName());
		}

		public bool HasFeature(string feature)
		{
			return this.SystemTortatia.HasFeature(feature);
		}

		/// <summary>
		/// Position of the main entry among non-ref systems in the project, used to rebind a ref
		/// after loading or saving.
		/// </summary>
		public int RootSystemIndex;

		public CoreSystem SystemTortatia = new UnknownSystem();
		/// <summary>
		/// Target total of entries wanted by SetCount, applied by UpdateCount.
		/// </summary>
		private int UpdatedCount;

		public SystemRef()
		{
			this.SystemTortatia = new UnknownSystem();
		}

		/// <summary>
		/// Initialize runs here with IsRef still false, so this constructor never rebinds through
		/// RootSystemIndex.
		/// </summary>
		public SystemRef(CoreSystem System)
		{
			this.SystemTortatia = System;

			this.Initialize();
		}

		public void AfterOpen()
		{
			this.SystemTortatia.AfterOpen();
		}

		/// <summary>
		/// After a save the ref binding is cleared and rebuilt, because BeforeSave may have nulled
		/// SystemTortatia for refs.
		/// </summary>
		public void AfterSave()
		{
			this.Initialized = false;
			this.InitializeReference();
		}

		public override bool Attach(LinkedPoint Point, float X, float Y)
		{
			return LinkedPoint.IsAttached(this, X, Y, Point);
		}

		public override void BeforePaint(IGraphics2D G)
		{
			// Snapping runs before painting so the system is drawn at its glued position.
			this.CorrectPositions();

			this.SystemTortatia?.BeforePaint(G);
		}

		public void BeforeSave()
		{
			this.BeforeSave(false);
		}

		/// <summary>
		/// With keep set, SystemTortatia survives the call; Clone relies on this so the serializer
		/// copies the core system. Otherwise refs drop it so only the main entry carries the shared
		/// system.
		/// </summary>
		public void BeforeSave(bool keep)
		{
			this.SystemTortatia?.BeforeSave();

			if (keep)
			{
				return;
			}

			if (this.IsRef)
			{
				this.SystemTortatia = null;
			}
		}

		public override void BeginCustomDrag(float X, float Y)
		{
			GenericSystem System = this.SystemTortatia as GenericSystem;
			if (System != null)
			{
				System.CarriageDragging.OnBeginCustomDrag(X, Y);
			}
		}

		public void ClearSelection()
		{
			GenericSystem System = this.SystemTortatia as GenericSystem;
			if (System != null)
			{
				System.ManagerRows.ClearSelection();
			}
		}

		/// <summary>
		/// Also keeps Width and Height in step with the core system's zone, falling back to 0 when
		/// there is no core system.
		/// </summary>
		public void CorrectPositions()
		{
			ObjectGlue Gluer = new ObjectGlue(this);

			this.Width = (this.SystemTortatia?.GetZone().Width) ?? 0;
			this.Height = (this.SystemTortatia?.GetZone().Height) ?? 0;

			// Snapping happens only while this system is being dragged in the layout view and is
			// selected.
			if (this.IsMoving & RoomView.Current == RoomView.View.Layout)
			{
				if (this.IsSelected)
				{
					if (MoDrawMain.Instance.HasOptionSnapOnSystems)
					{
						foreach (SystemRef System in MoDrawMain.Instance.Project.CurrentRoom.Systems)
						{
							if (System != this)
							{
								// Rails snap first, then panel lines, for every other system in
								// the room.
								this.CorrectRailsPositions(System);
								this.CorrectPanelsPositions(Gluer, System);
							}
						}
					}

					if (MoDrawMain.Instance.HasOptionSnapOnWalls && MoDrawMain.Instance.Project.CurrentRoom.Show)
					{
						foreach (Wall L in MoDrawMain.Instance.Project.CurrentRoom.Walls)
						{
							// Walls, columns and furniture are glued with a tolerance of 2, and
							// only when the room is shown.
							Gluer.GlueTo(L, 2);
						}

						foreach (Column C in MoDrawMain.Instance.Project.CurrentRoom.Columns)
						{
							Gluer.GlueTo(C, 2);
						}

						foreach (Furniture F in MoDrawMain.Instance.Project.CurrentRoom.Furnitures)
						{
							Gluer.GlueTo(F, 2);
						}
					}
				}
			}
		}

		public void CreateDimensionToWall(Dimension2D Dimension, PointF PtA, PointF PtB)
		{
			// Rear-to-wall dimensions are always vertical, measured from the rear point to the
			// wall point.
			Dimension.eDimension = Dimension2D.EnumDimension.Vertical;
			Dimension.PtA.Create(PtA.X, PtA.Y);
			Dimension.PtB.Create(PtB.X, PtB.Y);
			Dimension.SetDefaultTextPosition();
		}

		public override void CustomDrag(float X, float Y, MouseButtons Buttons)
		{
			GenericSystem System = this.SystemTortatia as GenericSystem;
			if (System != null)
			{
				System.CarriageDragging.OnCustomDrag(X, Y, Buttons);
			}
		}

		public override DialogResult Customize()
		{
			return this.SystemTortatia.Customize();
		}

		/// <summary>
		/// Returning true lets the whole system be deleted; when a sub-object is picked only that
		/// part is hidden and the system stays.
		/// </summary>
		public override bool Delete()
		{
			if (this.SubObject == null)
			{
				return true;
			}

			this.SetSubObjectInvisible();
			return false;
		}

		public bool DetectCollision(IGraphics2D G, Object2D Obj2D)
		{
			// Collision is an intersection test of the two object regions.
			if (Utils.Geometry.GeometryService.Intersect(G.GetGdiGraphics(), this.GetRegion(), Obj2D.GetRegion()))
			{
				return true;
			}

			return false;
		}

		public override void Draw(IGraphics2D G)
		{
			if (MoDrawMain.Instance.Project.IsSystemVisible(this))
			{
				base.Draw(G);
			}
		}

		/// <summary>
		/// RearPoint is local to this system; GetRearWallPoint moves it onto the wall and returns
		/// the matching wall point, and the dimension is drawn only when its length is positive and
		/// at most Limit.
		/// </summary>
		public void DrawDimensionFromRearToWall(IGraphics2D G, Dimension2D Dimension, PointF RearPoint, float Limit, float TextX)
		{
			if (!RearPoint.IsEmpty)
			{
				PointF PtA = this.GetRearWallPoint(ref RearPoint);
				if (!PtA.IsEmpty)
				{
					this.CreateDimensionToWall(Dimension, RearPoint, PtA);
					if (Dimension.GetDimension() > 0 & Dimension.GetDimension() <= Limit)
					{
						// A negative TextX is a distance beside the system: with TextX -30 and a
						// width of 200, the text sits at -30 when PtA.X is 0, otherwise at 230.
						if (TextX < 0)
						{
							if (Dimension.PtA.X == 0)
							{
								Dimension.PtText.X = -Math.Abs(TextX);
							}
							else
							{
								Dimension.PtText.X = this.SystemTortatia.Width + Math.Abs(TextX);
							}
						}
						else
						{
							Dimension.PtText.X = TextX;
						}

						Dimension.IsActive = true;
						Dimension.Draw(G);
					}
					else
					{
						Dimension.IsActive = false;
					}
				}
				else
				{
					Dimension.IsActive = false;
				}
			}
			else
			{
				Dimension.IsActive = false;
			}
		}

		public void DrawElevation(IGraphics2D G)
		{
			CoreSystem System = this.SystemTortatia;
			if (System != null)
			{
				// Graphics are prepared before the elevation is drawn; arrows and text height are
				// reset afterwards so later drawing is not affected.
				BaseSystem.InitializeGraphics(G);
				System.DrawElevation(G, System.GetElevationUtility().CurrentContext);
				Arrow.SetDefault();
				G.TextHeight = 3.25f;
			}
		}

		public void DrawSystem(IGraphics2D G)
		{
			// The back pointer is restored on every draw, because a core system is shared and may
			// point at another ref.
			this.SystemTortatia.SystemRef = this;

			// Both wall dimensions are switched off first, so only the one drawn by the current
			// view stays active.
			this.Annotations.DimBetweenWallCarriage.IsActive = false;
			this.Annotations.DimLastRail.IsActive = false;

			if (this.Enabled)
			{
				this.DrawSystemEnabled(G);
			}
			else
			{
				this.DrawSystemDisabled(G);
			}
		}

		/// <summary>
		/// The back panel line is the front line plus the height of the first carriage in the left
		/// carriage row. For example, a core Y of 50 and a zone Y of 20 give a front line of 30,
		/// and a carriage height of 60 gives 90. It returns 0 when there is no generic system, row
		/// or carriage.
		/// </summary>
		public float GetBackPanelY()
		{
			GenericSystem GenericSystem = this.GetCoreSystem<GenericSystem>();
			if (GenericSystem != null)
			{
				Row LeftRow = GenericSystem.ManagerRows.GetCarriageRowLeft();
				if (LeftRow != null)
				{
					Carriage Carriage = LeftRow.Carriages.First;
					if (Carriage != null)
					{
						return this.GetFrontPanelY() + Carriage.Height;
					}
					return 0;
				}
				return 0;
			}
			return 0;
		}

		public static T GetCoreSystem<T>(SystemRef systemRef)
			where T : class
		{
			return systemRef?.SystemTortatia as T;
		}

		public T GetCoreSystem<T>()
			where T : class
		{
			return GetCoreSystem<T>(this);
		}

		/// <summary>
		/// Replaces the sub-objects with the annotations whose Group equals the current elevation
		/// context's name. The result is empty when there is no core system or no context.
		/// </summary>
		public GenericCollection<Object2D> GetElevationSubObjects()
		{
			this.SubObjects.Clear();

			CoreSystem SystemTortatia = this.GetCoreSystem<CoreSystem>();
			if (SystemTortatia == null)
			{
				return this.SubObjects;
			}

			ElevationContext Context = SystemTortatia.GetElevationUtility().CurrentContext;
			if (Context == null)
			{
				return this.SubObjects;
			}

			foreach (AnnotationComment Comment in this.Annotations.ElevationComments)
			{
				if (Comment != null && Comment.Group == Context.GetName())
				{
					this.AddObject(Comment.Comment);
				}
			}

			foreach (AnnotationDimension Dimension in this.Annotations.ElevationDimensions)
			{
				if (Dimension != null && Dimension.Group == Context.GetName())
				{
					this.AddObject(Dimension.Dimension);
				}
			}

			return this.SubObjects;
		}

		/// <summary>
		/// Converts the core system's Y into this object's local frame by subtracting the zone's
		/// top.
		/// </summary>
		public float GetFrontPanelY()
		{
			return this.SystemTortatia.Y - this.SystemTortatia.GetZone().Y;
		}

		/// <summary>
		/// Refs are excluded, so main entries are numbered among themselves.
		/// </summary>
		public int GetGlobalIndex()
		{
			return this.GetMainSystemRefs().IndexOf(this);
		}

		/// <summary>
		/// GetName reads the global current project, so that project is swapped in for the call and
		/// restored in finally, even if naming throws.
		/// </summary>
		public string GetName(Project Project)
		{
			Project SaveProject = MoDrawMain.Instance.Project;

			MoDrawMain.Instance.Project = Project;

			try
			{
				return this.GetName();
			}
			finally
			{
				MoDrawMain.Instance.Project = SaveProject;
			}
		}

		/// <summary>
		/// Main entries are named "#" plus letters from their index. A ref takes its parent's name
		/// plus its 1-based position among refs, so the refs of "#B" become "#B1", "#B2" and so on.
		/// </summary>
		public override string GetName()
		{
			if (this.IsRef)
			{
				if (this.GetParentSystemRef() != null)
				{
					return $"{this.GetParentSystemRef().GetName()}{this.GetNiemeRef()}";
				}
				return "???";
			}
			return "#" + this.GetIndexName(this.GetGlobalIndex());
		}

		public SystemRef GetParentSystemRef()
		{
			return this.GetParentSystemRef(MoDrawMain.Instance.Project);
		}

		/// <summary>
		/// The parent is the first main entry in project order whose SystemTortatia equals this one
		/// under ==.
		/// </summary>
		public SystemRef GetParentSystemRef(Project project)
		{
			foreach (SystemRef Current in project.GetSystems())
			{
				if (!Current.IsRef & Current.SystemTortatia == this.SystemTortatia)
				{
					return Current;
				}
			}
			return null;
		}

		public override Region GetRegion()
		{
			return this.SystemTortatia.GetRegion(this);
		}

		/// <summary>
		/// Left clicks select inside the system before the base hit test runs: without Ctrl or
		/// Shift the selection is cleared first. Shift selects the range from the remembered
		/// section to the clicked one, and a plain or Ctrl click selects one object and becomes the
		/// new anchor.
		/// </summary>
		public override bool HitTest(float X, float Y, MouseButtons Buttons)
		{
			bool ControlKeyPressed = (System.Windows.Forms.Control.ModifierKeys & Keys.Control) != 0;
			bool ShiftKeyPressed = (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) != 0;

			PointF LocalClick = new PointF(X, Y);
			CoreSystem ClickedSystem = this.GetCoreSystem<CoreSystem>();
			GenericSystem GenericSystem = this.GetCoreSystem<GenericSystem>();
			if (ClickedSystem != null)
			{
				// MouseSelect gets untransformed plan coordinates via GetPoint, while row
				// selection below uses coordinates mapped into the system's local frame.
				ClickedSystem.MouseSelect(this.GetPoint(X, Y));// click coordinates are relative to the full system

				if (GenericSystem != null)
				{
					if (Buttons == MouseButtons.Left)
					{
						LocalClick = this.Matrix.Inversion().Transform(LocalClick);
						if (!(ControlKeyPressed | ShiftKeyPressed))
						{
							GenericSystem.ManagerRows.ClearSelection();
						}

						Section CurrentSection = GenericSystem.ManagerRows.GetSelectedSection(LocalClick.X, LocalClick.Y);

						if (ShiftKeyPressed)
						{
							GenericSystem.ManagerRows.SelectRangeSections(this.LastSelectedSection, CurrentSection);
						}
						else
						{
							GenericSystem.ManagerRows.SelectObject(LocalClick.X, LocalClick.Y);
							this.LastSelectedSection = CurrentSection;
						}

						// Gives the first Shift click a range anchor when none has been remembered
						// yet.
						if (this.LastSelectedSection == null)
						{
							this.LastSelectedSection = CurrentSection;
						}
					}
				}
			}

			return base.HitTest(X, Y, Buttons);
		}

		/// <summary>
		/// The ref binding has to come before ConfigureSystem and the core initialization, because
		/// for refs SystemTortatia may be null until it is bound.
		/// </summary>
		public void Initialize()
		{
			if (this.IsRef)
			{
				this.InitializeReference();
			}

			MoDrawMain.Instance.Project.ConfigureSystem(this);

			if (this.SystemTortatia == null)
			{
				return;
			}

			this.SystemTortatia.SystemRef = this;
			this.SystemTortatia.Initialize();
			this.SystemTortatia.InitializeFeatures();
			this.SystemTortatia.InitializeZone();
		}

		public void InitializeContextMenu(MenuCommand contextMenu)
		{
			contextMenu.Append(new ObjectShowAllDimensionsCommand());
			contextMenu.AppendBreak();

			contextMenu.Append(new ObjectDeleteCommand());
			contextMenu.AppendBreak();

			contextMenu.Append(new ObjectDuplicateCommand());
			contextMenu.Append(new ObjectMoveToRoomCommand());
			contextMenu.AppendBreak();

			contextMenu.Append(new ObjectLockUnlockCommand());
			contextMenu.AppendBreak();

			contextMenu.Append(new ObjectRowCommand());
			contextMenu.Append(new ObjectCarriageCommand());
			contextMenu.Append(new ObjectSectionCommand());
			contextMenu.AppendBreak();

			contextMenu.Append(new ObjectCreateTemplateCommand());
			contextMenu.Append(new ObjectExportAutodeskCommand());
			contextMenu.AppendBreak();

			contextMenu.Append(new ObjectRotationCommand());
			contextMenu.AppendBreak();

			contextMenu.Append(new ObjectEnableDisableCommand());
			contextMenu.AppendBreak();

			contextMenu.Append(new ObjectCreateViewCommand());
			contextMenu.AppendBreak();

			contextMenu.Append(new ObjectPropertiesCommand());
			// The Customize entry and its separator are appended with the IsTortatia flags; the
			// core system then adds its own items after the common ones.
			contextMenu.AppendBreak(MoClientAccess.IsTortatia);
			contextMenu.Append(new ObjectCustomizeCommand(), MoClientAccess.IsTortatia, MoClientAccess.IsTortatia);// disable if not Tortatia

			this.SystemTortatia.InitializeContextMenu(contextMenu);
		}

		public override void Paint(IGraphics2D G)
		{
			// Drawing happens only when the graphics accepts a buffer for this object.
			if (G.BeginBuffer(this))
			{
				this.DrawSystem(G);
				G.EndBuffer();
			}
		}

		/// <summary>
		/// With WithMain false only refs are returned; with true, every entry sharing this core
		/// system is returned, main included.
		/// </summary>
		public GenericCollection<SystemRef> References(bool WithMain)
		{
			GenericCollection<SystemRef> List = new GenericCollection<SystemRef>();

			foreach (SystemRef Current in MoDrawMain.Instance.Project.GetSystems())
			{
				if ((Current.IsRef | WithMain) & (Current.SystemTortatia == this.SystemTortatia))
				{
					List.Add(Current);
				}
			}

			return List;
		}

		public override void Render(IDrawer3D G3D)
		{
			if (!this.Enabled)
			{
				return;
			}

			// The transform order matters: move to the plan position, rotate around Z, then offset
			// by the zone, with the zone's Y negated for the 3D frame.
			G3D.Save();
			G3D.Translate(this.X, this.Y, 0);
			G3D.Rotate(this.Angle, 0, 0, 1);
			G3D.Translate(this.SystemTortatia.GetZone().X, -this.SystemTortatia.GetZone().Y, 0);
			this.SystemTortatia.Render(G3D);
			G3D.Restore();
		}

		/// <summary>
		/// Keeps RootSystemIndex unchanged when no main entry shares the core system.
		/// </summary>
		public void SaveRootSystemIndex()
		{
			SystemRef ParentSystemRef = this.GetParentSystemRef();
			if (ParentSystemRef != null)
			{
				this.RootSystemIndex = ParentSystemRef.GetGlobalIndex();
			}
		}

		public override void SelectionChanged(bool Value)
		{
			if (!Value)
			{
				this.ClearSelection();
			}
		}

		public override DialogResult ShowProperties()
		{
			return this.SystemTortatia.ShowProperties();
		}

		/// <summary>
		/// Point is moved to plan coordinates for the wall search and written back in local
		/// coordinates as the first wall point. The second wall point is returned locally, or
		/// PointF.Empty when FindNearestWall returns -1.
		/// </summary>
		protected PointF GetRearWallPoint(ref PointF Point)
		{
			PointF WallPt1 = new PointF();
			PointF WallPt2 = new PointF();

			Point = this.Matrix.Transform(Point);

			if (MoDrawMain.Instance.Project.CurrentRoom.FindNearestWall(Point, this.Angle, this.SystemTortatia.Width, ref WallPt1, ref WallPt2) != -1)
			{
				Point = this.Matrix.Inversion().Transform(WallPt1);
				WallPt2 = this.Matrix.Inversion().Transform(WallPt2);

				return WallPt2;
			}

			return PointF.Empty;
		}

		protected override void OnInitSubObjects()
		{
			if (!this.Enabled)
			{
				this.SubObjects.Clear();
				return;
			}

			if (this.SystemTortatia != null)
			{
				// The back pointer is set before BuildSubObjects so the core system builds for
				// this entry.
				this.SystemTortatia.SystemRef = this;
				this.SystemTortatia.BuildSubObjects();
			}

			this.AddObjects(this.SystemTortatia?.GetSubObjects() ?? new GenericCollection<Object2D>());
		}

		protected override PointF Origin()
		{
			if (this.SystemTortatia != null)
			{
				return new PointF(this.SystemTortatia.GetZone().X, this.SystemTortatia.GetZone().Y);
			}

			return base.Origin();
		}

		/// <summary>
		/// References is read before SystemTortatia changes, because it matches entries by the
		/// current core system and would find none afterwards.
		/// </summary>
		public void AttachSystem(CoreSystem aSystem)
		{
			foreach (SystemRef Current in this.References(true))
			{
				Current.SystemTortatia = aSystem;
			}

			this.SystemTortatia = aSystem;
			this.SystemTortatia.SystemRef = this;
			this.OnInitSubObjects();
		}

		public int GetCount()
		{
			// Counts this entry and its refs, never reporting less than 1.
			return Math.Max(1, this.References(true).Count);
		}

		public void SetCount(int count)
		{
			this.UpdatedCount = count;
			// For a new core system the target is only stored and applied by a later UpdateCount.
			if (!this.SystemTortatia.IsNew)
			{
				this.UpdateCount();
			}
		}

		public void UpdateCount()
		{
			if (this.GetCount() > this.UpdatedCount)
			{
				this.DecreaseCount(this.UpdatedCount);
			}

			if (this.GetCount() < this.UpdatedCount)
			{
				this.IncreaseCount(this.UpdatedCount);
			}
		}

		public Annotations GetAnnotations()
		{
			return this.Annotations;
		}

		public string GetGlobalName()
		{
			// A ref with a main entry reports the main entry's name without its own ordinal.
			if (this.IsRef)
			{
				if (this.GetParentSystemRef() != null)
				{
					return this.GetParentSystemRef().GetName();
				}
				return this.GetName();
			}
			return this.GetName();
		}

		private bool CheckCollision(IGraphics2D G, GenericCollection<Object2D> Objects)
		{
			foreach (Object2D Current in Objects)
			{
				if (this.DetectCollision(G, Current))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Room objects are checked only when the room is shown, other systems always, and the
		/// check stops at the first hit.
		/// </summary>
		private bool CheckCollision(IGraphics2D G)
		{
			GenericCollection<Object2D> CheckList = new GenericCollection<Object2D>();

			if (this.HasCollisionDetection)
			{
				if (MoDrawMain.Instance.Project.CurrentRoom.Show)
				{
					CheckList.AddCollection(MoDrawMain.Instance.Project.CurrentRoom.Columns);
					CheckList.AddCollection(MoDrawMain.Instance.Project.CurrentRoom.Furnitures);
					CheckList.AddCollection(MoDrawMain.Instance.Project.CurrentRoom.Doors);
					CheckList.AddCollection(MoDrawMain.Instance.Project.CurrentRoom.Walls);
				}

				CheckList.AddCollection(MoDrawMain.Instance.Project.CurrentRoom.Systems);
				CheckList.Remove(this);

				return this.CheckCollision(G, CheckList);
			}

			return false;
		}

		/// <summary>
		/// Glues four points of this system, the front and back panel lines at both ends, onto the
		/// other system's matching lines with a tolerance of 2.
		/// </summary>
		private void CorrectPanelsPositions(ObjectGlue Gluer, SystemRef System)
		{
			Gluer.GluePointOnVector(this.GetAbsolutePoint(0, this.GetFrontPanelY()), new Vector2D(System.GetAbsolutePoint(0, System.GetFrontPanelY()), System.GetAbsolutePoint(System.Width, System.GetFrontPanelY())), 2.0f);
			Gluer.GluePointOnVector(this.GetAbsolutePoint(this.Width, this.GetFrontPanelY()), new Vector2D(System.GetAbsolutePoint(0, System.GetFrontPanelY()), System.GetAbsolutePoint(System.Width, System.GetFrontPanelY())), 2.0f);
			Gluer.GluePointOnVector(this.GetAbsolutePoint(0, this.GetBackPanelY()), new Vector2D(System.GetAbsolutePoint(0, System.GetBackPanelY()), System.GetAbsolutePoint(System.Width, System.GetBackPanelY())), 2.0f);
			Gluer.GluePointOnVector(this.GetAbsolutePoint(this.Width, this.GetBackPanelY()), new Vector2D(System.GetAbsolutePoint(0, System.GetBackPanelY()), System.GetAbsolutePoint(System.Width, System.GetBackPanelY())), 2.0f);
		}

		private void CorrectPoint(SystemRef systemRef, PointF point)
		{
			IRails System = systemRef.SystemTortatia as IRails;
			if (System == null)
			{
				return;
			}

			this.CorrectRailPoint(systemRef, point, System.GetRails().First);
			this.CorrectRailPoint(systemRef, point, System.GetRails().Last);
		}

		private void CorrectRailPoint(SystemRef systemRef, PointF point, Rail rail)
		{
			if (rail == null)
			{
				return;
			}

			// Snaps the point to segments running from the rail's local height down to the other
			// system's full height, at its left edge and at its right edge.
			this.CorrectSystemPoint(systemRef, ref point, 0, rail.Position - systemRef.SystemTortatia.GetZone().Y, 0, systemRef.Height);
			this.CorrectSystemPoint(systemRef, ref point, systemRef.Width, rail.Position - systemRef.SystemTortatia.GetZone().Y, systemRef.Width, systemRef.Height);
		}

		private void CorrectRailPositions(SystemRef systemRef, Rail Rail)
		{
			if (Rail == null)
			{
				return;
			}

			// The other system's rail position is placed on this system's ends using this system's
			// zone top.
			this.CorrectPoint(systemRef, this.GetAbsolutePoint(0, Rail.Position - this.SystemTortatia.GetZone().Y));
			this.CorrectPoint(systemRef, this.GetAbsolutePoint(this.Width, Rail.Position - this.SystemTortatia.GetZone().Y));
		}

		private void CorrectRailsPositions(SystemRef systemRef)
		{
			IRails System = systemRef.SystemTortatia as IRails;
			if (System == null)
			{
				return;
			}

			if (System.GetRails() == null)
			{
				return;
			}

			this.CorrectRailPositions(systemRef, System.GetRails().First);
			this.CorrectRailPositions(systemRef, System.GetRails().Last);
		}

		private void CorrectSystemPoint(SystemRef System, ref PointF Pt, float X1, float Y1, float X2, float Y2)
		{
			Vector2D V = new Vector2D();
			PointF TempPoint = new PointF(Pt.X, Pt.Y);

			V.PtA = System.GetAbsolutePoint(X1, Y1);
			V.PtB = System.GetAbsolutePoint(X2, Y2);

			// NearPoint pulls TempPoint onto the segment within a tolerance of 3; the offset then
			// moves this whole system.
			V.NearPoint(ref TempPoint, 3);

			this.X += TempPoint.X - Pt.X;
			this.Y += TempPoint.Y - Pt.Y;

			Pt = new PointF(TempPoint.X, TempPoint.Y);
		}

		/// <summary>
		/// With 4 entries and a target of 2, Dif is 2 and the last ref is removed twice; References
		/// is read again on each pass, so a different ref is removed each time.
		/// </summary>
		private void DecreaseCount(int Count)
		{
			int Dif = this.GetCount() - Count;

			for (int i = 1; i <= Dif; i++)
			{
				MoDrawMain.Instance.Project.CurrentRoom.Systems.Remove(this.References(false).Last);
			}
		}

		private void DrawSystemDisabled(IGraphics2D G)
		{
			// Nothing is drawn for a disabled system when printing.
			if (G.IsPrinter)
			{
				return;
			}

			this.SubObjects.Clear();

			{
				// A translucent black box with centred DISABLED text, then the name in white at
				// the bottom-left.
				G.Save();
				G.SetTextColor(Color.Black);
				G.DrawRectangle(this.SystemTortatia.GetZone().X, this.SystemTortatia.GetZone().Y, this.Width, this.Height, Color.Black, Color.FromArgb(100, 0, 0, 0));
				G.TextHeight = 14;
				G.DrawText(this.Width / 2, this.SystemTortatia.GetZone().Y + this.Height / 2, "DISABLED", false, TextAlign.Center, TextAlign.Center);
				G.Restore();
			}

			{
				G.Save();
				G.SetTextColor(Color.White);
				G.DrawText(0, this.SystemTortatia.GetZone().Y + this.Height, this.GetName(), false, TextAlign.Minimum, TextAlign.Maximum);
				G.Restore();
			}
		}

		private void DrawSystemEnabled(IGraphics2D G)
		{
			// Room and Layout share the top drawing, Rails and Plywood share the rail drawing, and
			// any other view draws only the collision marker.
			switch (RoomView.Current)
			{
				case RoomView.View.Room:
					this.DrawSystemEnabledLayout(G);
					break;
				case RoomView.View.Layout:
					this.DrawSystemEnabledLayout(G);
					break;
				case RoomView.View.Rails:
					this.DrawSystemEnabledRailsPlywood(G);
					break;
				case RoomView.View.Plywood:
					this.DrawSystemEnabledRailsPlywood(G);
					break;
			}

			this.DrawSystemEnabledCollision(G);
		}

		private void DrawSystemEnabledCollision(IGraphics2D G)
		{
			// The red cross and COLLISION text appear only when collisions are shown and the
			// project is not in one-system mode; colours are set back to black afterwards.
			if (this.CheckCollision(G) & Products.ShowCollision & !MoDrawMain.Instance.Project.ShowOneSystem)
			{
				G.SetForeGround(Color.Red);
				G.SetTextColor(Color.Red);
				G.DrawLine(this.SystemTortatia.GetZone().X, this.SystemTortatia.GetZone().Y, this.Width, this.SystemTortatia.GetZone().Y + this.Height);
				G.DrawLine(this.SystemTortatia.GetZone().X, this.SystemTortatia.GetZone().Y + this.Height, this.Width, this.SystemTortatia.GetZone().Y);

				G.Save();
				G.TextHeight = 14;
				G.DrawText(this.SystemTortatia.GetZone().X + this.Width / 2, this.SystemTortatia.GetZone().Y + this.Height / 2, "COLLISION", false, TextAlign.Center, TextAlign.Center);
				G.Restore();

				G.SetTextColor(Color.Black);
				G.SetForeGround(Color.Black);
			}
		}

		private void DrawSystemEnabledLayout(IGraphics2D G)
		{
			this.SystemTortatia.DrawTop(G);
			// Shows the rear-to-wall distance only up to 12, with the text 30 beside the system.
			this.DrawDimensionFromRearToWall(G, this.Annotations.DimBetweenWallCarriage, this.SystemTortatia.GetRearPoint(), 12, -30);
		}

		private void DrawSystemEnabledRailsPlywood(IGraphics2D G)
		{
			IRails System = this.SystemTortatia as IRails;
			if (System == null)
			{
				return;
			}

			System.DrawRail(G);
			// The last-rail distance has no upper limit, and its text sits 10 beyond the system's
			// width.
			this.DrawDimensionFromRearToWall(G, this.Annotations.DimLastRail, System.GetRailsRearPoint(), float.MaxValue, this.SystemTortatia.Width + 10);
		}

		/// <summary>
		/// Letters come from Index modulo 26, one per step of 26: 0 gives "A", 25 gives "Z", 26
		/// gives "AA" and 27 gives "BB". A negative index adds no letters.
		/// </summary>
		private string GetIndexName(int Index)
		{
			System.Text.StringBuilder Txt = new System.Text.StringBuilder();

			for (; Index >= 0; Index -= 26)
			{
				Txt.Append(GenericService.CharToString(GenericService.StringToAscii("A") + (Index % 26)));
			}

			return Txt.ToString();
		}

		private GenericCollection<SystemRef> GetMainSystemRefs()
		{
			GenericCollection<SystemRef> allSystems = MoDrawMain.Instance.Project.GetSystems();
			GenericCollection<SystemRef> mainSystemRefs = new GenericCollection<SystemRef>();

			mainSystemRefs.AddRange(allSystems.Where(x => !x.IsRef));

			return mainSystemRefs;
		}

		/// <summary>
		/// Returns the 1-based position of this entry among refs sharing its core system, in
		/// project order.
		/// </summary>
		private int GetNiemeRef()
		{
			GenericCollection<object> List = new GenericCollection<object>();

			foreach (Object2D Current in MoDrawMain.Instance.Project.GetSystems())
			{
				if (((SystemRef)Current).IsRef & (((SystemRef)Current).SystemTortatia == this.SystemTortatia))
				{
					List.Add(Current);
				}
			}

			return List.IndexOf(this) + 1;
		}

		/// <summary>
		/// Each new ref shares this core system, points at this entry's index and is initialized
		/// after IsRef is set, so it binds through InitializeReference before being added to the
		/// current room.
		/// </summary>
		private void IncreaseCount(int Count)
		{
			int Dif = Count - this.GetCount();

			for (int i = 1; i <= Dif; i++)
			{
				SystemRef System = new SystemRef(this.SystemTortatia);
				System.RootSystemIndex = this.GetGlobalIndex();
				System.IsRef = true;
				System.Initialize();
				MoDrawMain.Instance.Project.CurrentRoom.Add(System);
			}
		}

		public void ResetReference()
		{
			this.Initialized = false;
		}

		/// <summary>
		/// Binds to the main entry at RootSystemIndex. If that entry is missing and there is only
		/// one main entry, that one is used; otherwise SystemTortatia is left as it is. The flag is
		/// set in every case.
		/// </summary>
		private void InitializeReference()
		{
			if (this.Initialized)
			{
				return;
			}

			GenericCollection<SystemRef> allSystems = this.GetMainSystemRefs();
			SystemRef systemRef = allSystems.GetSafe(this.RootSystemIndex);

			if (systemRef != null)
			{
				this.SystemTortatia = systemRef.SystemTortatia;
			}
			else if (allSystems.Count == 1)
			{
				this.SystemTortatia = allSystems.FirstOrDefault()?.SystemTortatia;
			}

			this.Initialized = true;
		}

		/// <summary>
		/// Refs are detected before cloning, and BeforeSave(true) keeps SystemTortatia so the
		/// serializer copies it. If any ref already shares this core system, the clone is turned
		/// into another ref to that system. Its root index points at the main system, or at 0 if
		/// there is none.
		/// </summary>
		public SystemRef Clone()
		{
			GenericCollection<SystemRef> allSystems = MoDrawMain.Instance.Project.GetSystems();

			bool Referenced = allSystems.Any(x => x.SystemTortatia == this.SystemTortatia && x.IsRef);
			SystemRef SystemRef = allSystems.FirstOrDefault(x => x.SystemTortatia == this.SystemTortatia && !x.IsRef);

			this.BeforeSave(true);

			SystemRef OldSystemRef = MoDrawSerializer.Instance.Clone(this);

			if (Referenced)
			{
				OldSystemRef.SystemTortatia = this.SystemTortatia;
				OldSystemRef.IsRef = Referenced;
				OldSystemRef.RootSystemIndex = SystemRef?.GetGlobalIndex() ?? 0;
			}

			OldSystemRef.AfterOpen();
			return OldSystemRef;
		}

		/// <summary>
		/// CallerMemberName fills in the calling property's name when no name is given.
		/// </summary>
		public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
