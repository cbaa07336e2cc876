/*
 * Supplies a cart-mounted shelving type that offers two shelf kinds, a single depth and a fixed
 * set of options. When the first section holds a drying-rods shelf, the type adds an extra
 * bill-of-materials line and renders a pair of link-beam frames above the carriage. It draws front
 * and side elevations, marking shelf positions that collide with the frame and adding height
 * dimensions. In 3D, the carriage overload handles only the beams, and the section overload draws
 * the kick strip, shelves, top shelf and cabinet doors. Initialize must run first so that the
 * shelving and shelf type names resolve.
 */
using Foundation;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;
using static Foundation.Canvas.Dimension2D;
using static Foundation.Canvas.LinearDimension2D;
using Dimension2D = Foundation.Canvas.Dimension2D;
using LinearDimension2D = Foundation.Canvas.LinearDimension2D;
using Graphics2DExtensions = Foundation.Canvas.Graphics2DExtensions;
using IGraphics2D = Foundation.Canvas.IGraphics2D;

namespace Tortatia.Products.CloneVegCart
{
    public class CloneShelving : AbstractShelving
    {
        /// <summary>
        /// Serves as the registration key in Initialize and as the value returned by GetName and
        /// ToString.
        /// </summary>
        public const string Name = "CloneShelving";

        /// <summary>
        /// Turns every listed option off except FixedOnCarriage, which is the only one set to true.
        /// </summary>
        public CloneShelving()
        {
            SetOption("TopShelf", false);
            SetOption("WeldedFrames", false);
            SetOption("Panels", false);
            SetOption("FullBackPanels", false);
            SetOption("ClosingPartitions", false);
            SetOption("Doors", false);
            SetOption("SwayBrace", false);
            SetOption("KickStrip", false);
            SetOption("Levelers", false);
            SetOption("KickStripSameColor", false);
            SetOption("TexturedPanels", false);
            SetOption("FixedOnCarriage", true);
        }

        /// <summary>
        /// Only the first section's shelves are checked, and at most one unit is added no matter
        /// how many drying-rods shelves it holds. The extra item is added before the base
        /// calculation runs.
        /// </summary>
        public override void Calculate(BOM quote, Carriage carriage)
        {
            if (carriage.Sections.FirstOrDefault().GetGroupShelf().Shelfs.Where(x => x.ShelfType == "Drying Rods Shelf").Any())
            {
                quote.AddProduct(1, BOM.Format("AGC.146.480"), "", "", Material.MaterialEnum.Normal);
            }

            base.Calculate(quote, carriage);
        }

        public override void DrawFront(IGraphics2D drawer, ElevationContext context)
        {
            DrawFrontShelfs(drawer, context);
        }

        /// <summary>
        /// Draws the drying-rods decoration and dimension between Save and Restore, so any drawing
        /// state changed there does not leak into the per-shelf drawing that follows.
        /// </summary>
        private void DrawFrontShelfs(IGraphics2D drawer, ElevationContext context)
        {
            var shelfs = context.Section.GetGroupShelf().GetShelfs();

            drawer.Save();
            var dryingRodShelfs = shelfs.Where(x => x.ShelfType == "Drying Rods Shelf");

            if (dryingRodShelfs.Any())
            {
                // Draws a 48 wide, 2.25 tall rectangle whose bottom edge is at height 69, so it
                // spans 69 to 71.25.
                Graphics2DExtensions.DrawRectangle(drawer, 0, 69f, 48f, 2.25f);
                // Max cannot fail on an empty sequence here because the Any check above guarantees
                // at least one drying-rods shelf.
                var highestPosition = dryingRodShelfs.Max(x => x.Position);
                var shelf = dryingRodShelfs.Where(x => x.Position == highestPosition).First();

                var dimension = new Dimension2D
                {
                    eDimension = EnumDimension.Horizontal
                };
                // The dimension runs horizontally from x 0 to x 6 at the highest drying-rods
                // position. For example, with shelves at 20 and 40 it spans (0,40) to (6,40), and
                // its text is then moved 3 right and 3 up from the default spot.
                dimension.PtA.Create(0, highestPosition);
                dimension.PtB.Create(6, highestPosition);
                dimension.SetDefaultTextPosition();
                dimension.PtText.X += 3f;
                dimension.PtText.Y += 3f;
                dimension.X += 6;
                dimension.Draw(drawer);
            }

            drawer.Restore();

            foreach (var shelf in shelfs)
            {
                shelf.DrawFront(drawer, 0, shelf.Position, context.Section);
            }
        }

        public override void DrawSide(IGraphics2D drawer, ElevationContext context)
        {
            DrawSideShelfs(drawer, context);
        }

        /// <summary>
        /// Only one depth, 51, is offered.
        /// </summary>
        public override GenericCollection<float> GetAvailableDepths()
        {
            var depths = new GenericCollection<float>
            {
                51f
            };

            return depths;
        }

        /// <summary>
        /// Yields the same two type names that Initialize registers, so each name maps to a
        /// registered shelf class.
        /// </summary>
        public override IEnumerable<Shelf> GetAvailableShelfs()
        {
            yield return Shelf.NewShelf("Clone Shelf");
            yield return Shelf.NewShelf("Drying Rods Shelf");
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            var options = new GenericCollection<ShelfSupportOption>
            {
                ShelfSupportOption.CloneDefault()
            };

            return options;
        }

        public override string GetName()
        {
            return Name;
        }

        /// <summary>
        /// Hides the base Initialize rather than overriding it. It registers two separate instances
        /// under the two shelving names, so both names get identical behaviour.
        /// </summary>
        public static new void Initialize()
        {
            RegisterShelving(Name, new CloneShelving());
            RegisterShelving("CloneShelvingMetric", new CloneShelving());
            AbstractShelf.Register("Clone Shelf", typeof(CloneShelf));
            AbstractShelf.Register("Drying Rods Shelf", typeof(DryingRodShelf));
        }

        /// <summary>
        /// Because this uses an is test, a subclass of CloneShelving also counts as compatible,
        /// while every other shelving returns false.
        /// </summary>
        public override bool IsCompatible(AbstractShelving shelving)
        {
            if (shelving is CloneShelving)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Draws only the link beams, raised 63.9, and only when the first section has a
        /// drying-rods shelf. Section contents are drawn by the other Render overload.
        /// </summary>
        public override void Render(IDrawer3D drawer, Carriage carriage)
        {
            var dryingRodShelfs = carriage.Sections.FirstOrDefault().GetGroupShelf().Shelfs.Where(x => x.ShelfType == "Drying Rods Shelf");

            if (dryingRodShelfs.Any())
            {
                drawer.Save();
                drawer.Translate(0, 0, 63.9f);
                RenderLinkBeams(drawer);
                drawer.Restore();
            }
        }

        public override void Render(IDrawer3D drawer, Section section)
        {
            RenderSection(drawer, section);
        }

        /// <summary>
        /// The moves add up because no Save sits between them. The first frame is raised 5 more
        /// (68.9 in all), and the second is shifted 51.25 and 24 from there, then turned 180
        /// degrees about z to face the first from the opposite side.
        /// </summary>
        private void RenderLinkBeams(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.Translate(0, 0, 5.0);
            RenderSideFrame(drawer);

            drawer.Translate(51.25, 24.0, 0);
            drawer.Rotate(180, 0, 0, 1);
            RenderSideFrame(drawer);

            drawer.Restore();
        }

        /// <summary>
        /// Extrudes a six-point open profile 47.25 long. The 2 unit shift and the two 90 degree
        /// rotations place and orient the extrusion before it is drawn, and Save/Restore keep them
        /// from affecting the caller.
        /// </summary>
        private void RenderSideFrame(IDrawer3D drawer)
        {
            drawer.Save();

            var vertical = new Vertex2[] {
                new Vertex2(1.75,  0),
                new Vertex2(   0,  0),
                new Vertex2(   0,  2.25),
                new Vertex2(   1, 2.25),
                new Vertex2(   1, 1.5),
                new Vertex2(  1.7, 1.5),
            };

            drawer.Translate(2, 0, 0);
            drawer.Rotate(90, 1, 0, 0);
            drawer.Rotate(90, 0, 1, 0);
            drawer.DrawExtrusionOpened(vertical, 47.25);

            drawer.Restore();
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Applies the system material before any geometry, so the kick strip, shelves and doors
        /// all draw with it unless they set their own.
        /// </summary>
        private void RenderSection(IDrawer3D drawer, Section section)
        {
            var drawerPolicy = section.GetSystem().GetSystemMaterial();

            drawer.SetMaterial(drawerPolicy);

            if (section.KickStrip.Value.Exists)
            {
                // The two cubes mirror each other across the carriage. The second starts at width
                // minus 0.75 minus 0.10, so with a width of 48 it starts at 47.15 and ends at
                // 47.9, leaving the same 0.10 gap as the first cube.
                drawer.DrawCube(0.10f, 0.625, 0, 0.75, section.Height - 1.25f, section.KickStrip.Value.GetHeight());
                drawer.DrawCube(section.Carriage.GetCarriageWidth() - 0.75f - 0.10f, 0.625, 0, 0.75, section.Height - 1.25f, section.KickStrip.Value.GetHeight());
            }

            RenderShelves(drawer, section);

            foreach (var cdoor in CabinetDoor.GetCabinetDoors(section))
            {
                cdoor.Render(drawer);
            }
        }

        /// <summary>
        /// Draws the whole group at the origin first, then overlays collision markers on the
        /// shelves that need them, and finishes with dimensions placed at x -1.65.
        /// </summary>
        private void DrawSideShelfs(IGraphics2D drawer, ElevationContext context)
        {
            var shelves = context.Section.GetGroupShelf();
            var hasDryingBelt = shelves.Shelfs.Where(x => x.ShelfType == "Drying Rods Shelf").Any();

            DrawGroupShelfSide(drawer, context, 0, 0);

            foreach (var shelf in shelves.Shelfs)
            {
                float bottom = shelves.GetShelfPositionBottom(context.Section, shelf);
                var isCollision = IsShelfCollision(shelf);

                // Top-beam ranges count only when some drying-rods shelf exists, because the beams
                // are rendered only in that case.
                if (isCollision || (hasDryingBelt && IsTopBeamCollision(shelf)))
                {
                    GroupShelf.DrawSideShelfCollision(drawer, shelf, 0, bottom);
                }
            }

            DrawSideShelfsDimensions(drawer, context, -1.65f, 0);
        }

        private void DrawGroupShelfSide(IGraphics2D drawer, ElevationContext context, float x, float y)
        {
            var groupShelf = context.Section.GetGroupShelf();

            // Chooses the side from which this elevation is viewed, and does so before the
            // configure and draw calls.
            groupShelf.SelectedSide = context.SectionLeft ? Shelf.ShelfSide.Left : Shelf.ShelfSide.Right;
            groupShelf.ConfigureShelfs(context.Section);
            groupShelf.DrawSideShelfs(drawer, context, x, y);
            groupShelf.DrawSideShelfsComments(drawer, context, x, y);
        }

        /// <summary>
        /// Both bounds are exclusive. A clone shelf at 70 collides but one at exactly 66 does not,
        /// while drying-rods shelves collide strictly between 64.5 and 72.
        /// </summary>
        private bool IsTopBeamCollision(Shelf shelf)
        {
            return shelf.ShelfType switch
            {
                "Clone Shelf" => shelf.Position > 66 && shelf.Position < 71.5f,
                "Drying Rods Shelf" => shelf.Position > 64.5f && shelf.Position < 72f,
                _ => false
            };
        }

        /// <summary>
        /// The bottom check runs first. Beyond it, clone shelves never collide here, while
        /// drying-rods shelves also collide strictly between 30 and 37.5, so 37.5 itself is clear.
        /// </summary>
        private bool IsShelfCollision(Shelf shelf)
        {
            if (IsShelfCollisionBottom(shelf)) return true;
            return shelf.ShelfType switch
            {
                "Clone Shelf" => false,
                "Drying Rods Shelf" => shelf.Position > 30 && shelf.Position < 37.5f,
                _ => false
            };
        }

        /// <summary>
        /// A clone shelf collides only below 0 and a drying-rods shelf below 1.5, while any other
        /// type never collides.
        /// </summary>
        private bool IsShelfCollisionBottom(Shelf shelf)
        {
            return shelf.ShelfType switch
            {
                "Clone Shelf" => shelf.Position < 0,
                "Drying Rods Shelf" => shelf.Position < 1.5,
                _ => false
            };
        }

        /// <summary>
        /// Builds every dimension first, then lets ShowHideDimensions decide visibility before a
        /// single Draw.
        /// </summary>
        private void DrawSideShelfsDimensions(IGraphics2D drawer, ElevationContext context, float x, float y)
        {
            var groupShelf = context.Section.GetGroupShelf();
            var groupShelfDimensions = new GroupShelfDimensions(groupShelf, context.Section)
            {
                HookBottomToShelfDimension = groupShelf.HookBottomToShelfDimension,
                HookShelfTichnessDimension = groupShelf.HookShelfTichnessDimension
            };
            var shelfs = groupShelf.GetRealShelfs();

            foreach (var shelf in shelfs)
            {
                groupShelfDimensions.IsLeft = context.HasLeft;
                groupShelfDimensions.Width = shelf.Width;

                // Only the first real shelf gets this hidden vertical dimension. It runs from the
                // shelf bottom plus the base height down to y + 1, at x -1.65.
                if (shelfs.IndexOf(shelf) == 0)
                {
                    var dimension = new LinearDimension2D
                    {
                        IsVisible = false,
                        DimType = ELinearDimensionType.LINEAR_DIMENSION_VERT,
                        AnchorType = ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_CENTER,
                        Distance = -7f,
                        ExtraLine = -1f
                    };

                    dimension.PtA.Create(-1.65f, y + groupShelf.BaseHeight + shelf.GetBottomPosition());
                    dimension.PtB.Create(-1.65f, y + 1f);
                    dimension.PtText.Create(0f, 0f);
                    groupShelfDimensions.Dimensions.Add(dimension);
                }

                var nextShelf = shelfs.GetNext(shelf);

                // When GetNext returns null, as for the last shelf, no between-shelf dimension is
                // added for that shelf.
                if (nextShelf != null)
                {
                    groupShelfDimensions.AddBetweenShelfDimension(shelf, nextShelf, x, y);
                }
            }

            groupShelfDimensions.ShowHideDimensions();

            groupShelfDimensions.Draw(drawer);
        }

        /// <summary>
        /// Translating by BaseHeight first makes every shelf position, and the top shelf, relative
        /// to the group base. Restore then undoes the shift for later drawing.
        /// </summary>
        private void RenderShelves(IDrawer3D drawer, Section section)
        {
            var groupShelf = section.GetGroupShelf();

            drawer.Save();
            drawer.Translate(0, 0, groupShelf.BaseHeight);
            foreach (var shelf in groupShelf.GetAllShelfs(section))
            {
                shelf.Render(drawer, section);
            }

            if (Section.HasTop(section))
            {
                var shelving = Section.GetShelving(section);

                shelving.GetTopShelf(section).Render(drawer, section);
            }
            drawer.Restore();
        }
    }
}
