/*
 * Builds the vertical dimension lines drawn beside a shelf group in an elevation: gaps between
 * shelves, base to shelf, drawer heights, shelf thicknesses and shelf to top. Each Add method
 * creates a hidden LinearDimension2D placed from the caller's x and y plus BaseHeight and shelf
 * positions. It stores the result in Dimensions, or in ThickDimensions for thicknesses.
 * ShowHideDimensions later makes them visible, and Draw renders both lists with Dimensions first.
 * IsLeft and Width decide which side of the group the lines go on and mirror each horizontal
 * offset.
 */
using System;
using System.Drawing;
using System.Linq;
using Utils.Core;
using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
    public class GroupShelfDimensions
    {
        /// <summary>
        /// When a between-shelf gap is smaller than this, the dimension switches to the offset,
        /// point-A-anchored layout that thickness dimensions use.
        /// </summary>
        private const float MinDimension = 6;

        protected readonly GroupShelf GroupShelf;
        protected readonly Section Section;
        public float Width;
        public bool IsLeft;
        /// <summary>
        /// Optional callbacks that run after a bottom-to-shelf or thickness dimension is built and
        /// stored. Each one receives this object, the dimension, the shelf and the same x and y, so
        /// the caller can adjust the dimension.
        /// </summary>
        public Action<GroupShelfDimensions, LinearDimension2D, Shelf, float, float> HookBottomToShelfDimension { get; set; }
        public Action<GroupShelfDimensions, LinearDimension2D, Shelf, float, float> HookShelfTichnessDimension { get; set; }
        public GenericCollection<LinearDimension2D> Dimensions = new GenericCollection<LinearDimension2D>();
        public GenericCollection<LinearDimension2D> ThickDimensions = new GenericCollection<LinearDimension2D>();

        public GroupShelfDimensions(GroupShelf groupShelf, Section section) {
            GroupShelf = groupShelf;
            Section = section;
        }
        /// <summary>
        /// Measures from the top of shelf to the bottom of nextShelf, at the group's side. If that
        /// gap is under MinDimension, the endpoints are swapped and the text moves out beside an
        /// extension 12 units away, matching AddShelfThicknessDimension. Otherwise the text sits
        /// centered 7 units out.
        /// </summary>
        public void AddBetweenShelfDimension(Shelf shelf, Shelf nextShelf, float x, float y) {
            var dim = new LinearDimension2D {
                IsVisible = false,
                DimType = LinearDimension2D.ELinearDimensionType.LINEAR_DIMENSION_VERT,
                AnchorType = LinearDimension2D.ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_CENTER,
                ExtraLine = GetXOffset(1f),
            };
            dim.PtB.Create(GetXPos(x, 0), y + GroupShelf.BaseHeight + shelf.GetTopPosition());
            dim.PtA.Create(GetXPos(x, 0), y + GroupShelf.BaseHeight + nextShelf.GetBottomPosition());
            if (dim.GetDimension() < MinDimension) {
                dim.PtA.Create(GetXPos(x, 0), y + GroupShelf.BaseHeight + shelf.GetTopPosition());
                dim.PtB.Create(GetXPos(x, 0), y + GroupShelf.BaseHeight + nextShelf.GetBottomPosition());
                dim.Distance = GetXOffset(12);
                dim.AnchorType = LinearDimension2D.ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_PTA;
                dim.PtText.Create(GetXOffset(5), -2f);
            }
            else {
                dim.Distance = GetXOffset(7);
                dim.PtText.Create(0f, 0f);
            }
            Dimensions.Add(dim);
        }
        public void AddBottomToShelf(Shelf shelf, float x, float y) {
            var dim = new LinearDimension2D {
                IsVisible = false,
                DimType = LinearDimension2D.ELinearDimensionType.LINEAR_DIMENSION_VERT,
                AnchorType = LinearDimension2D.ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_CENTER,
                Distance = GetXOffset(7),
                ExtraLine = GetXOffset(1),
            };
            // A drawer's position is taken without BaseHeight, while other shelves are offset by
            // it. PtB is the y origin itself.
            if (shelf.IsDrawer) {
                dim.PtA.Create(GetXPos(x, 0), y + shelf.GetBottomPosition());
            }
            else {
                dim.PtA.Create(GetXPos(x, 0), y + GroupShelf.BaseHeight + shelf.GetBottomPosition());
            }
            dim.PtB.Create(GetXPos(x, 0), y);
            dim.PtText.Create(0, 0);
            Dimensions.Add(dim);
            if (HookBottomToShelfDimension != null) {
                HookBottomToShelfDimension(this, dim, shelf, x, y);
            }
        }
        public void AddDrawerDimension(Shelf shelf, float x, float y) {
            var dim = new LinearDimension2D {
                IsVisible = false,
                DimType = LinearDimension2D.ELinearDimensionType.LINEAR_DIMENSION_VERT,
                AnchorType = LinearDimension2D.ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_CENTER,
                Distance = GetXOffset(7),
                ExtraLine = GetXOffset(1),
            };
            // Spans from the raw shelf position at PtB to the shelf top plus BaseHeight at PtA.
            dim.PtB.Create(GetXPos(x, 0), y + shelf.Position);
            dim.PtA.Create(GetXPos(x, 0), y + GroupShelf.BaseHeight + shelf.GetTopPosition());
            dim.PtText.Create(0f, 0f);
            Dimensions.Add(dim);
        }
        /// <summary>
        /// The dimension is stored in ThickDimensions, which ShowHideDimensions never passes to
        /// HideFirstDimension. It is also returned so the caller can keep it.
        /// </summary>
        public LinearDimension2D AddShelfThicknessDimension(Shelf shelf, float x, float y) {
            var dim = new LinearDimension2D {
                IsVisible = false,
                DimType = LinearDimension2D.ELinearDimensionType.LINEAR_DIMENSION_VERT,
                AnchorType = LinearDimension2D.ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_PTA,
                Distance = GetXOffset(12),
                ExtraLine = GetXOffset(1f),
            };
            dim.PtA.Create(GetXPos(x, 0), y + GroupShelf.BaseHeight + shelf.GetBottomPosition());
            dim.PtB.Create(GetXPos(x, 0), y + GroupShelf.BaseHeight + shelf.GetTopPosition());
            dim.PtText.Create(GetXOffset(5f), -2f);
            ThickDimensions.Add(dim);
            if (HookShelfTichnessDimension != null) {
                HookShelfTichnessDimension(this, dim, shelf, x, y);
            }
            return dim;
        }
        /// <summary>
        /// Measures from the top of shelf up to the bottom of the section's top shelf when
        /// Section.HasTop holds, and otherwise up to the shelving height. Without a base, 2 is
        /// added to that height; for example, a ShelvingHeight of 80 gives a target 82 above y. The
        /// top shelf's position is corrected before its bottom is read.
        /// </summary>
        public LinearDimension2D AddShelfToTopDimension(Section section, Shelf shelf, float x, float y) {
            PointF PtA;
            PointF PtB;
            PtA = new PointF();
            PtB = new PointF();

            PtA.X = GetXPos(x, 0);
            PtA.Y = y + GroupShelf.BaseHeight + shelf.GetTopPosition();
            float shelveHeight;
            if (section.NoBase) {
                shelveHeight = section.ShelvingHeight.Value + 2.0f;
            }
            else {
                shelveHeight = section.ShelvingHeight.Value;
            }
            if (Section.HasTop(section)) {
                var lastShelf = Section.GetShelving(section).GetTopShelf(section);
                lastShelf.CorrectPosition();
                var extraHeight = lastShelf.GetBottomPosition();

                PtB.Y = y + this.GroupShelf.BaseHeight + extraHeight;
            }
            else {
                PtB.Y = y + shelveHeight;
            }

            return AddTopDimension(PtA.X, PtA.Y, PtB.Y);
        }
        /// <summary>
        /// Unlike the other builders, x is used as given and not passed through GetXPos, so the
        /// caller supplies an already placed coordinate. y1 goes to PtB and y2 to PtA.
        /// </summary>
        public LinearDimension2D AddTopDimension(float x, float y1, float y2) {
            var dim = new LinearDimension2D {
                IsVisible = false,
                DimType = LinearDimension2D.ELinearDimensionType.LINEAR_DIMENSION_VERT,
                AnchorType = LinearDimension2D.ELinearDimensionAnchorType.LINEAR_DIMENSION_ANCHOR_CENTER,
                Distance = GetXOffset(7),
                ExtraLine = GetXOffset(1),
            };
            dim.PtB.Create(x, y1);
            dim.PtA.Create(x, y2);
            dim.PtText.Create(0f, 0f);
            Dimensions.Add(dim);
            return dim;
        }
        public void Draw(IGraphics2D drawer) {
            foreach (var dimension in Dimensions) {
                dimension.Draw(drawer);
            }
            foreach (var dimension in ThickDimensions) {
                dimension.Draw(drawer);
            }
        }
        /// <summary>
        /// Dimensions are created hidden and become visible only here. The first entry of
        /// Dimensions is then hidden again if it measures 0.25 or less, so a near-zero first span
        /// is not drawn.
        /// </summary>
        public void ShowHideDimensions() {
            foreach (var dim in Dimensions) {
                dim.IsVisible = true;
            }
            foreach (var dim in ThickDimensions) {
                dim.IsVisible = true;
            }
            HideFirstDimension(Dimensions.First);
        }
        /// <summary>
        /// Mirrors a horizontal distance for the left side; for example, 7 becomes -7 when IsLeft
        /// is set.
        /// </summary>
        private float GetXOffset(float offset) {
            if (IsLeft) {
                return -offset;
            }
            return offset;
        }
        /// <summary>
        /// Places the line at the group's left edge x or its right edge x + Width. For example, x
        /// 100 and Width 30 give 130 on the right and 100 on the left. Every caller passes offset
        /// 0.
        /// </summary>
        private float GetXPos(float x, float offset) {
            if (IsLeft) {
                return x - offset;
            }
            return x + Width + offset;
        }
        private static void HideFirstDimension(LinearDimension2D dimension)
        {
            if (dimension != null && dimension.GetDimension() <= 0.25f) {
                dimension.IsVisible = false;
            }
        }
        /// <summary>
        /// Affects only dimensions added afterwards, because existing ones already hold their
        /// computed points and offsets.
        /// </summary>
        public void InvertSide() {
            IsLeft = !IsLeft;
        }
    }
}
