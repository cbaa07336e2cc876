/*
 * Models one rack product as a 3D carriage, as 2D side, front and layout drawings, and as
 * bill-of-materials lines. Private position generators turn a carriage's sections, heights, depths
 * and system options into coordinates and lengths. The same generators feed both the Render/Draw
 * methods and the Calculate methods, so changing a generator changes the model and the quote
 * together. Double-faced carriages draw and quote the shelving part twice: rendering mirrors the
 * second face, and Calculate runs CalculateCarriage a second time. End-of-row protections and
 * floor angles span both faces and are produced once.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoClient;
using Tortatia.Products.Shared;
using OpenTK;
using System;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;
using Tortatia.MoMoney;

namespace Tortatia.Products.HiBay
{
    /// <summary>
    /// Section spacing along the carriage is Length plus FrameWidth, because one frame stands
    /// between neighbouring sections and one closes each end.
    /// </summary>
    public class HiBayShelving : AbstractShelving
    {
        /// <summary>
        /// Registration key passed to RegisterShelving and returned by GetName.
        /// </summary>
        public const string Name = "HIBAYSHELVING";
        public const string Title = "Hi-Bay Shelving";

        /// <summary>
        /// Frame footprint; yPosition in every generator advances by section.Length plus this
        /// value.
        /// </summary>
        public const float FrameWidth = 3.25f;
        public const float FrameDepth = 3.25f;
        public const float BaseFrameWidthDepth = 3.25f;
        /// <summary>
        /// Added to section length for back braces and to section height for tubes when their
        /// length is computed.
        /// </summary>
        private const float TubeExtraLength = 2.64f;
        private const float TubesDepthHeight = 1f;
        /// <summary>
        /// Offset of the first hole above the floor; tubes start at 120 plus this, and it shortens
        /// the range of the upper back diagonals.
        /// </summary>
        private const float DistanceFloorToFirstHole = 1.875f;
        private const float FlueSpacerDepth = 3f;
        private const float FlueSpacerHeight = 5f;
        /// <summary>
        /// Kickstrip cubes are KickstripWidth deep along x and this tall along z.
        /// </summary>
        private const float KickstripHeight = 4.944f;
        private const float KickstripWidth = 2f;
        /// <summary>
        /// Floor angles are shifted by this amount toward negative x before drawing, and their
        /// cross-section uses FloorAngleWidth by this value.
        /// </summary>
        private const float FloorAngleHeight = 4f;
        private const float FloorAngleWidth = 3f;
        /// <summary>
        /// Square tube size shared by every end-of-row protection piece in 3D and 2D.
        /// </summary>
        private const float EndRowProtectionTubeDimension = 2.5f;

        public HiBayShelving()
        {
            // A top shelf is switched on by default for every new instance, including the
            // prototype registered in Initialize.
            this.SetOption("TopShelf", true);
        }

        public override string GetName()
        {
            return Name;
        }

        public override string Description()
        {
            return Title;
        }

        public static void Initialize()
        {
            // Shelf.NewShelf in GetAvailableShelfs and DefaultTopShelf uses the same three shelf
            // keys registered here.
            AbstractShelving.RegisterShelving(Name, new HiBayShelving());
            AbstractShelf.Register("HIBAY.SHELF", typeof(HiBayShelf));
            AbstractShelf.Register("HIBAYBACK.SHELF", typeof(HiBayBackShelf));
            AbstractShelf.Register("HIBAYTOP.SHELF", typeof(HiBayTopShelf));
        }

        public override IEnumerable<Shelf> GetAvailableShelfs()
        {
            // Back shelf is yielded before the regular shelf; the top shelf is not offered here
            // and comes through DefaultTopShelf instead.
            yield return Shelf.NewShelf("HIBAYBACK.SHELF");
            yield return Shelf.NewShelf("HIBAY.SHELF");
        }

        public override GenericCollection<float> GetAvailableDepths()
        {
            // Tortatia clients can choose depths from 18 to 36 in steps of 2. Everyone else gets
            // only 18 or 36.
            if (MoClientAccess.IsTortatia())
            {
                // A new collection is built on each call, so a caller that edits the result does
                // not affect later calls.
                var items = new GenericCollection<float>();
                items.AddRange(GenericService.GetFloats(18f, 36f, 2f));
                return items;
            }
            else
            {
                var items = new GenericCollection<float>();
                items.Add(18f);
                items.Add(36f);
                return items;
            }
        }

        /// <summary>
        /// A single static instance shared by all shelvings: a hooked support with no image beyond
        /// the placeholder resource.
        /// </summary>
        public static ShelfSupportOption DefaultShelfSupport = new ShelfSupportOption("Default", ShelfSupport.SupportType.HOOKED, false, false, 0, 2F, "Tortatia/Resources/None.png");

        public override float GetExtraFrontBack()
        {
            return 0F;
        }

        public override float GetBackToBackGap()
        {
            // Gap equals the system's flue spacer value; any other system type gives 0, which
            // leaves single-face carriages untranslated.
            if (this.System is GenericSystem system)
            {
                return system.FlueSpacer.Value;
            }

            return 0f;
        }

        public override string DefaultTopShelf()
        {
            return "HIBAYTOP.SHELF";
        }

        public override bool NeedTop(Section section)
        {
            // Reads the system-wide Tops option, so every section of the system gets the same
            // answer whatever its own settings are.
            return section.Carriage.System.GeneralOption.Tops.Value;
        }

        public override void Render(IDrawer3D drawer, Carriage carriage)
        {
            drawer.Save();

            // Inner save scopes the shelf translations below, so the structural pieces drawn after
            // the Restore start again from the carriage origin.
            drawer.Save();

            // Carriage BackToBack
            drawer.Translate(carriage.IsDoubleFace ? 0 : carriage.System.GetLastCarriageRow() == carriage.Row ? this.GetBackToBackGap() : -this.GetBackToBackGap(), FrameDepth, 0);

            // Render Top Shelf for each section and section shelves
            foreach (Section section in carriage.Sections)
            {
                // ConfigureShelfs runs before GetAllShelfs on every render, so the shelf list is
                // rebuilt each time the carriage is drawn.
                GroupShelf groupShelf = section.GetGroupShelf();
                groupShelf.ConfigureShelfs(section);

                foreach (var item in groupShelf.GetAllShelfs())
                {
                    item.Render(drawer);
                }

                if (Section.HasTop(section))
                {
                    GetTopShelf(section)?.Render(drawer, section);
                }

                // Moves up one section plus one frame depth, so the next section's shelves start
                // above the frame between them.
                drawer.Translate(0, section.Height + FrameDepth, 0);
            }

            drawer.Restore();

            // Frames, braces, tubes, spacers and kickstrips are drawn from the untranslated
            // carriage origin, unlike the shelves.
            this.RenderShelving(drawer, carriage);

            // Drawn once per carriage: their length already spans both faces and the flue when the
            // carriage is double faced.
            this.RenderEndOfRowProtections(drawer, carriage);

            this.RenderFloorAngles(drawer, carriage);

            // Second Face
            if (carriage.IsDoubleFace)
            {
                // Example: ShelfDepth 24 and flue 6 give a shift of 54; after the x mirror, the
                // second face's x 0 lands at 54 and its x 24 at 30. The flue fills 24 to 30
                // between the faces.
                drawer.Translate((carriage.ShelfDepth.Value * 2) + carriage.FlueSpacer.Value, 0, 0);
                // Mirroring x makes the second face open to the opposite side, so the same
                // RenderShelving code serves both faces.
                drawer.Scale(-1, 1, 1);
                this.RenderShelving(drawer, carriage);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Draws the structural parts of one face in a fixed order, all in the caller's coordinate
        /// system; Render calls it once per face.
        /// </summary>
        private void RenderShelving(IDrawer3D drawer, Carriage carriage)
        {
            drawer.Save();

            drawer.Save();

            drawer.Translate(0, FrameDepth, 0);

            drawer.Restore();

            this.RenderFlueSpacers(drawer, carriage);

            this.RenderFrames(drawer, carriage);

            this.RenderBraces(drawer, carriage);

            this.RenderTubes(drawer, carriage);

            this.RenderKickstrips(drawer, carriage);

            drawer.Restore();
        }

        private void RenderFrames(IDrawer3D drawer, Carriage carriage)
        {
            foreach (var position in this.GetFramesPositions(carriage))
            {
                // Each upright spans the full ShelvingHeight, and its x and y come from
                // GetFramesPositions.
                drawer.DrawCube(position.x, position.y, position.z, FrameWidth, FrameDepth, carriage.ShelvingHeight.Value);
            }

            // Frame braces are 0.5 wide by 1.5 thick, the reverse of the back braces in
            // RenderBraces.
            var thickness = 1.5F;
            var width = 0.5F;

            foreach (var position in this.GetFrameBracesPositions(carriage))
            {
                drawer.Save();
                // Adding FrameWidth/2 minus width/2 centres the 0.5 brace on the 3.25 frame
                // (offset 1.375), and z is lowered by FrameDepth; the rotation gets 180 subtracted
                // on the second rotation argument.
                drawer.SetOrigin(position.sectionX, position.sectionY + (FrameWidth / 2) - (width / 2), position.sectionZ - FrameDepth, 0, position.rotation - 180, 0);
                drawer.DrawCube(position.blockLength, width, thickness);
                drawer.Restore();
            }
        }

        /// <summary>
        /// Gives two uprights, front at x 0 and back at ShelfDepth minus FrameDepth, per frame
        /// line, with one frame line per section plus a closing one. N sections therefore give
        /// 2(N+1) positions. Example: two sections of length 36 give frame lines at y 0, 39.25 and
        /// 78.5.
        /// </summary>
        private IEnumerable<(float x, float y, float z)> GetFramesPositions(Carriage carriage)
        {
            var list = new List<(float x, float y, float z)>();
            float yPosition = 0;

            foreach (var section in carriage.Sections)
            {
                list.Add((0, yPosition, 0));
                list.Add((section.ShelfDepth - FrameDepth, yPosition, 0));

                yPosition += section.Length + FrameWidth;
            }

            // Needs at least one section: with none, last is null, and reading ShelfDepth throws.
            var last = carriage.Sections.LastOrDefault();
            list.Add((0, yPosition, 0));
            list.Add((last.ShelfDepth - FrameDepth, yPosition, 0));

            yPosition += last.Length + FrameWidth;

            return list;
        }

        /// <summary>
        /// Bottom and top frames of one section, at y 0 and Length plus FrameWidth; the side and
        /// front elevation views use these four positions.
        /// </summary>
        private IEnumerable<(float x, float y, float z)> GetFramesPositions(Section section)
        {
            var list = new List<(float x, float y, float z)>();
            float yPosition = 0;

            // Bottom
            list.Add((0, yPosition, 0));
            list.Add((section.ShelfDepth - FrameDepth, yPosition, 0));

            yPosition += section.Length + FrameWidth;

            // Top
            list.Add((0, yPosition, 0));
            list.Add((section.ShelfDepth - FrameDepth, yPosition, 0));

            return list;
        }

        /// <summary>
        /// Lists the bracing inside each frame line: a horizontal brace near the floor, diagonals
        /// that alternate direction, and a horizontal brace at the top. Each entry holds x, y, z,
        /// piece length and rotation. The positions feed RenderFrames only; CalculateBraces quotes
        /// the back braces instead.
        /// </summary>
        private IEnumerable<(float sectionX, float sectionY, float sectionZ, double blockLength, double rotation)> GetFrameBracesPositions(Carriage carriage)
        {
            var list = new List<(float sectionX, float sectionY, float sectionZ, double blockLength, double rotation)>();
            float yPosition = 0;
            var verticalMargin = 32F;
            var isRotated = true;
            // Example: ShelfDepth 24 gives 20.75 plus 1.39, which is 22.14; together with the 32
            // rise this gives a hypotenuse of about 38.91, and adding 1.25 gives about 40.16.
            var diagonalLength = Math.Sqrt(Math.Pow((carriage.ShelfDepth.Value - FrameDepth) + 1.39, 2) + Math.Pow(verticalMargin, 2)) + 1.25F;
            // With the 40.16 example, asin(20.75/40.16) is about 31.1 degrees, so the brace angle
            // is about 58.9 degrees.
            var diagonalAngle = this.GetDiagonalBraceAngle(carriage.ShelfDepth.Value - FrameDepth, diagonalLength);

            foreach (Section section in carriage.Sections)
            {
                var firstHorizontalPosition = 10F;
                var verticalPosition = firstHorizontalPosition;
                // Reset per frame line, so every frame line starts its diagonals from the same
                // side.
                isRotated = true;

                // First horizontal brace
                list.Add((carriage.ShelfDepth.Value - FrameDepth, yPosition, firstHorizontalPosition, carriage.ShelfDepth.Value - (FrameDepth * 2), 0));

                // Diagonals
                for (var z = firstHorizontalPosition; z < carriage.ShelvingHeight.Value - verticalPosition - verticalMargin; z += verticalMargin + 3)
                {
                    if (isRotated)
                    {
                        // Rotated diagonals start at the front upright and use the supplementary
                        // angle; the others start at the back edge, giving a zigzag.
                        list.Add((FrameDepth, yPosition, z, diagonalLength, 180 - diagonalAngle));
                    }
                    else
                    {
                        list.Add((section.ShelfDepth, yPosition, z, diagonalLength, diagonalAngle));
                    }

                    isRotated = !isRotated;
                }

                // Last horizontal brace
                list.Add((carriage.ShelfDepth.Value - FrameDepth, yPosition, carriage.ShelvingHeight.Value - FrameDepth, carriage.ShelfDepth.Value - (FrameDepth * 2), 0));

                yPosition += section.Length + FrameWidth;
            }

            // Last side
            // First horizontal brace
            list.Add((carriage.ShelfDepth.Value - FrameDepth, yPosition, 10, carriage.ShelfDepth.Value - (FrameDepth * 2), 0));

            // Diagonals
            var lastFirstHorizontalPosition = 10F;
            var lastVerticalPosition = lastFirstHorizontalPosition;
            isRotated = true;
            for (var z = lastFirstHorizontalPosition; z < carriage.ShelvingHeight.Value - lastVerticalPosition - verticalMargin; z += verticalMargin + 3)
            {
                if (isRotated)
                {
                    list.Add((FrameDepth, yPosition, z, diagonalLength, 180 - diagonalAngle));
                }
                else
                {
                    list.Add((carriage.ShelfDepth.Value, yPosition, z, diagonalLength, diagonalAngle));
                }

                isRotated = !isRotated;
            }

            // Last horizontal brace
            list.Add((carriage.ShelfDepth.Value - FrameDepth, yPosition, carriage.ShelvingHeight.Value - FrameDepth, carriage.ShelfDepth.Value - (FrameDepth * 2), 0));

            return list;
        }

        private void RenderBraces(IDrawer3D drawer, Carriage carriage)
        {
            var thickness = 0.5F;
            var width = 1.5F;

            // Back braces run lengthwise between frame lines on the back edge (x = ShelfDepth) of
            // each section.
            var horizonalPositions = this.GetBackBracesHorizontalPositions(carriage);
            var diagonalPositions = this.GetBackBracesDiagonalPositions(carriage);

            foreach (var position in horizonalPositions)
            {
                drawer.Save();
                // Horizontal back braces are thickness along x, their length along y and width
                // along z.
                drawer.DrawCube(position.x, position.y, position.z, thickness, position.depth, width);
                drawer.Restore();
            }

            foreach (var position in diagonalPositions)
            {
                drawer.Save();
                // z is lowered by the brace width before rotation, and the rotation goes on the
                // first rotation argument, so the diagonal tilts in the y-z plane.
                drawer.SetOrigin(position.sectionX, position.sectionY, position.sectionZ - width, position.rotation, 0, 0);
                drawer.DrawCube(thickness, position.blockLength, width);
                drawer.Restore();
            }
        }

        /// <summary>
        /// Horizontal back braces for each section: one just below the top and then one every
        /// ySpace up to two thirds of the shelving height. Each is section.Length plus
        /// TubeExtraLength long.
        /// </summary>
        private IEnumerable<(float x, float y, float z, float depth)> GetBackBracesHorizontalPositions(Carriage carriage)
        {
            var positions = new List<(float x, float y, float z, float depth)>();
            // Starts at the middle of the first frame.
            var yPosition = FrameWidth / 2;
            // More than 27 tiers tightens the spacing from 66 to 54.
            var ySpace = carriage.System.DefaultOption.Tiers <= 27 ? TubesDepthHeight + 64 + 1 : TubesDepthHeight + 52 + 1;
            var maxZ = (carriage.ShelvingHeight.Value * 2) / 3;

            foreach (Section section in carriage.Sections)
            {
                positions.Add((section.ShelfDepth, yPosition, carriage.ShelvingHeight.Value - 1.5F, section.Length + TubeExtraLength));

                // Example: ShelvingHeight 240 and 20 tiers give maxZ 160 and braces at z 66 and
                // 132, plus the top one, so three per section.
                for (var z = ySpace; z < maxZ; z += ySpace)
                {
                    positions.Add((section.ShelfDepth, yPosition, z, section.Length + TubeExtraLength));
                }

                yPosition += section.Length + FrameWidth;
            }

            return positions;
        }

        /// <summary>
        /// Diagonal back braces for each section, in two height bands with different spacing. Their
        /// anchor end switches between the near frame line and the far one, so the braces zigzag up
        /// the back.
        /// </summary>
        private IEnumerable<(float sectionX, float sectionY, float sectionZ, double blockLength, double rotation)> GetBackBracesDiagonalPositions(Carriage carriage)
        {
            var positions = new List<(float x, float y, float z, double blockLength, double rotation)>();
            // Starts two thirds into the first frame's width, about 2.17.
            var yPosition = BaseFrameWidthDepth * 2 / 3F;
            var tiers = carriage.System.DefaultOption.Tiers;
            var horizontalTubeMargin = tiers <= 27 ? TubesDepthHeight + 64 + 1 : TubesDepthHeight + 52 + 1;

            // Upper-band diagonals rise by this height and use it for their length; 48 goes with
            // the tighter tier spacing.
            var lastTubeHeight = tiers <= 27 ? 60F : 48F;
            var maxZ = (carriage.ShelvingHeight.Value * 2) / 3;

            var isHorizontalFlipped = false;
            var isVerticalFlipped = false;

            foreach (Section section in carriage.Sections)
            {
                // Example: section Length 36 with height 60 gives sqrt(37.39² + 60²), about 70.70,
                // plus 1.25, so about 71.95.
                var diagonalLength = Math.Sqrt(Math.Pow(section.Length + 1.39, 2) + Math.Pow(lastTubeHeight, 2)) + 1.25;
                // Base is Length plus FrameWidth (39.25 in the example), giving about 56.9
                // degrees.
                var diagonalAngle = this.GetDiagonalBraceAngle(section.Length + FrameWidth, diagonalLength);

                var lastDiagonalLevel = 0F;
                // Each section starts on the side opposite to where the previous section started,
                // so the zigzag alternates from one section to the next.
                isVerticalFlipped = isHorizontalFlipped;

                if (isVerticalFlipped)
                {
                    // Flipped diagonals anchor at the far frame line with the supplementary angle,
                    // and sit 1 higher than unflipped ones.
                    positions.Add((section.ShelfDepth, yPosition + section.Length + FrameWidth, 5.875F, diagonalLength, 180 - diagonalAngle));
                }
                else
                {
                    positions.Add((section.ShelfDepth, yPosition, 4.875F, diagonalLength, diagonalAngle));
                }

                isVerticalFlipped = !isVerticalFlipped;

                // Lower band runs every horizontalTubeMargin while z stays below maxZ minus one
                // margin; each diagonal sits 4 above its tube level (5 when flipped).
                for (var z = horizontalTubeMargin; z < maxZ - horizontalTubeMargin; z += horizontalTubeMargin)
                {
                    if (isVerticalFlipped)
                    {
                        positions.Add((section.ShelfDepth, yPosition + section.Length + FrameWidth, z + 3 + 1 + 1, diagonalLength, 180 - diagonalAngle));
                    }
                    else
                    {
                        positions.Add((section.ShelfDepth, yPosition, z + 3 + 1, diagonalLength, diagonalAngle));
                    }

                    isVerticalFlipped = !isVerticalFlipped;

                    lastDiagonalLevel = z;
                }

                // If the lower loop did not run, lastDiagonalLevel is still 0, so the upper band
                // starts at margin plus lastTubeHeight (126 for 27 tiers or fewer).
                lastDiagonalLevel += horizontalTubeMargin + lastTubeHeight;

                // Example: ShelvingHeight 240 and 20 tiers: the lower band places one diagonal at
                // z 71 (from level 66, flipped in section 0). lastDiagonalLevel becomes 192, and
                // the upper loop runs once since 255 is not below 231.125. That diagonal sits at
                // 192 + 4 - 60 + 1 = 137.
                for (var z = lastDiagonalLevel; z < carriage.ShelvingHeight.Value - 7 - DistanceFloorToFirstHole; z += lastTubeHeight + 3)
                {
                    if (isVerticalFlipped)
                    {
                        positions.Add((section.ShelfDepth, yPosition + section.Length + FrameWidth, z + 3 + 1 + 1 - lastTubeHeight + 1, diagonalLength, 180 - diagonalAngle));
                    }
                    else
                    {
                        positions.Add((section.ShelfDepth, yPosition, z + 3 + 1 - lastTubeHeight + 1, diagonalLength, diagonalAngle));
                    }

                    isVerticalFlipped = !isVerticalFlipped;
                }

                yPosition += section.Length + FrameWidth;
                // Toggled once per section, so the starting corner alternates along the carriage.
                isHorizontalFlipped = !isHorizontalFlipped;
            }

            return positions;
        }

        /// <summary>
        /// Returns acos(base/diagonal) in degrees, written as 90 minus the arcsine. If baseLength
        /// exceeds diagonalLength, Math.Asin returns NaN and so does this angle.
        /// </summary>
        private double GetDiagonalBraceAngle(float baseLength, double diagonalLength)
        {
            return 90 - MathHelper.RadiansToDegrees(Math.Asin(baseLength / diagonalLength));
        }

        private void RenderTubes(IDrawer3D drawer, Carriage carriage)
        {
            drawer.Save();

            foreach (var position in this.GetTubesPositions(carriage))
            {
                // Tubes are square, TubesDepthHeight by TubesDepthHeight, with their length along
                // y.
                drawer.DrawCube(position.sectionX, position.sectionY, position.sectionZ, TubesDepthHeight, position.length, TubesDepthHeight);
            }

            drawer.Restore();
        }

        private void RenderFlueSpacers(IDrawer3D drawer, Carriage carriage)
        {
            drawer.Save();

            foreach (var position in this.GetFlueSpacersPositions(carriage))
            {
                // Flue spacers extend length along x across the flue, 3.25 along y and
                // FlueSpacerHeight along z.
                drawer.DrawCube(position.sectionX, position.sectionY, position.sectionZ, position.length, 3.25, FlueSpacerHeight);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Lengthwise tubes at x -1, in front of the face, one every 120 starting at 121.875, but
        /// only when ShelvingHeight is at least 192. Example: ShelvingHeight 240 gives a single
        /// tube at 121.875, since 241.875 is not below 240.
        /// </summary>
        private IEnumerable<(float sectionX, float sectionY, float sectionZ, double length)> GetTubesPositions(Carriage carriage)
        {
            var list = new List<(float sectionX, float sectionY, float sectionZ, double length)>();

            if (carriage.ShelvingHeight.Value < 192)
            {
                return list;
            }

            var yPosition = 1.93F;
            var leftYPosition = -TubesDepthHeight;

            foreach (var section in carriage.Sections)
            {
                for (var zHeight = 120 + DistanceFloorToFirstHole; zHeight < section.ShelvingHeight.Value; zHeight += 120)
                {
                    // Tube length is section.Height plus TubeExtraLength.
                    list.Add((leftYPosition, yPosition, zHeight, section.Height + TubeExtraLength));
                }

                yPosition += section.Length + FrameWidth;
            }

            return list;
        }

        /// <summary>
        /// Spacers across the flue, one column per frame line: the first at 76.875 and then every
        /// 60 while below ShelvingHeight. Single-face carriages get none. Example: ShelvingHeight
        /// 240 gives z 76.875, 136.875 and 196.875, so N sections give 3(N+1) spacers.
        /// </summary>
        private IEnumerable<(float sectionX, float sectionY, float sectionZ, double length)> GetFlueSpacersPositions(Carriage carriage)
        {
            var list = new List<(float sectionX, float sectionY, float sectionZ, double length)>();

            if (!carriage.IsDoubleFace)
            {
                return list;
            }

            float yPosition = 0;
            var zPosition = 76.875F;

            foreach (var section in carriage.Sections)
            {
                // Create lower spacer to avoid the potential interference of the lower braces
                zPosition = 76.875F;

                // x = ShelfDepth places the spacer at the back edge of the first face, where the
                // flue starts.
                list.Add((section.ShelfDepth, yPosition, zPosition, carriage.FlueSpacer.Value));

                zPosition += 60;

                for (var z = zPosition; z < carriage.ShelvingHeight.Value; z += 60)
                {
                    list.Add((section.ShelfDepth, yPosition, z, carriage.FlueSpacer.Value));
                }

                // Frame lines here advance by section.Height rather than section.Length.
                yPosition += section.Height + FrameWidth;
            }

            zPosition = 76.875F;

            // Last spacer
            var lastSection = carriage.Sections.LastOrDefault();

            // Same null hazard as GetFramesPositions when a double-faced carriage has no sections.
            list.Add((lastSection.ShelfDepth, yPosition, zPosition, carriage.FlueSpacer.Value));

            zPosition += 60;

            for (var z = zPosition; z < carriage.ShelvingHeight.Value; z += 60)
            {
                list.Add((lastSection.ShelfDepth, yPosition, z, carriage.FlueSpacer.Value));
            }

            return list;
        }

        /// <summary>
        /// Kickstrips exist only on a StationaryHiBaySystem with Kickstrip set. Each section gets a
        /// strip at the front (x 0) between its frames, starting after the first frame; single-face
        /// carriages also get one at the back.
        /// </summary>
        private IEnumerable<(float sectionX, float sectionY, float sectionZ, double length)> GetKickstripsPositions(Carriage carriage)
        {
            var list = new List<(float sectionX, float sectionY, float sectionZ, double length)>();

            if (!(carriage.System is StationaryHiBaySystem hiBaySystem) || !hiBaySystem.Kickstrip)
            {
                return list;
            }

            float yPosition = FrameWidth;

            foreach (var section in carriage.Sections)
            {
                var zPosition = 0F;

                list.Add((0, yPosition, zPosition, section.Height));

                yPosition += section.Height + FrameWidth;
            }

            if (!carriage.IsDoubleFace)
            {
                yPosition = FrameWidth;

                foreach (var section in carriage.Sections)
                {
                    var zPosition = 0F;

                    // Back strips are pulled in by KickstripWidth so they end flush with the back
                    // edge.
                    list.Add((section.ShelfDepth - KickstripWidth, yPosition, zPosition, section.Height));

                    yPosition += section.Height + FrameWidth;
                }
            }

            return list;
        }

        private void RenderKickstrips(IDrawer3D drawer, Carriage carriage)
        {
            drawer.Save();

            foreach (var position in this.GetKickstripsPositions(carriage))
            {
                drawer.DrawCube(position.sectionX, position.sectionY, position.sectionZ, KickstripWidth, position.length, KickstripHeight);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Gets the end of row positions for a carriage.
        /// Returns tuples of (x, y, z, rotation, length)
        /// </summary>
        private IEnumerable<(float x, float y, float z, float rotation, double length)> GetEndOfRowPositions(Carriage carriage)
        {
            // Each bar spans the full width: single face is ShelfDepth plus 4, starting at -2, so
            // it overhangs 2 on each side. Double face is both depths plus flue plus 8, starting
            // at -4, so it overhangs 4.
            var list = new List<(float x, float y, float z, float rotation, double length)>();

            // No StationaryHiBaySystem, or the None option, yields an empty list, so rendering,
            // drawing and the BOM all skip protections.
            if (!(carriage.System is StationaryHiBaySystem hiBaySystem) || hiBaySystem.EndRowProtection == StationaryHiBaySystem.EndRowProtectionEnum.None)
            {
                return list;
            }

            var length = carriage.IsDoubleFace
                ? carriage.ShelfDepth.Value * 2 + carriage.FlueSpacer.Value + 8F
                : carriage.ShelfDepth.Value + 4F;

            var startX = carriage.IsDoubleFace ? -4F : -2F;
            const float startY = -2.5F;

            switch (hiBaySystem.EndRowProtection)
            {
                case StationaryHiBaySystem.EndRowProtectionEnum.FrontOnly:
                    list.Add((startX, startY, 0, 0, length));
                    break;
                case StationaryHiBaySystem.EndRowProtectionEnum.RearOnly:
                    // Rear bar is turned 180 degrees and starts at the far x. Example: single
                    // face, ShelfDepth 24: length 28, startX -2, so x is 26 and the bar runs back
                    // to -2 past the carriage's far end at carriage.Height plus 5.
                    list.Add((length + startX, carriage.Height - startY * 2, 0, 180, length));
                    break;
                case StationaryHiBaySystem.EndRowProtectionEnum.BothEnds:
                    list.Add((startX, startY, 0, 0, length));
                    list.Add((length, carriage.Height - startY * 2, 0, 180, length));
                    break;
            }

            return list;
        }

        /// <summary>
        /// Renders end of row protections for a carriage.
        /// </summary>
        private void RenderEndOfRowProtections(IDrawer3D drawer, Carriage carriage)
        {
            drawer.Save();

            foreach (var position in this.GetEndOfRowPositions(carriage))
            {
                // Rotation goes on the third SetOrigin rotation argument, so the rear bar is
                // turned within the floor plane.
                drawer.SetOrigin(position.x, position.y, position.z, 0, 0, position.rotation);
                this.RenderOneEndOfRowProtection(drawer, (float)position.length);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Renders one end of row protection with a specified length.
        /// </summary>
        private void RenderOneEndOfRowProtection(IDrawer3D drawer, float length)
        {
            // Design dimensions (32.5, 17.5, 20, 16) are scaled by length over 77.625, so a bar of
            // that length uses them as is. Example: length 28 gives a scale of about 0.361, an
            // inner inset of about 11.72, an xOffset of about 5.86 and y of about 6.31.
            var lengthDiff = length / 77.625F;
            var xOffset = (32.5F * lengthDiff) / 2;
            var y = 17.5 * lengthDiff;

            drawer.Save();
            this.RenderEndOfRowProtectionStep1(drawer, length);

            // Inner pieces are shifted half the inset inward and y toward negative y, so they sit
            // centred in front of the outer frame.
            drawer.Translate(xOffset, -y, 0);
            this.RenderEndOfRowProtectionStep2(drawer, length);
            this.RenderEndOfRowProtectionStep3(drawer, length);
            this.RenderEndOfRowProtectionStep4(drawer, length);

            drawer.Restore();
        }

        /// <summary>
        /// Renders step 1: the outer frame pieces (3 pieces)
        /// </summary>
        private void RenderEndOfRowProtectionStep1(IDrawer3D drawer, float length)
        {
            // Two 60.375-tall uprights at both ends of length, joined by a horizontal tube whose
            // top is level with theirs, at z 57.875.
            var size = EndRowProtectionTubeDimension;

            // Left vertical tube
            drawer.DrawCube(0, 0, 0, size, size, 60.375);
            
            // Bottom horizontal tube
            drawer.DrawCube(0, 0, 60.375 - size, length, size, size);
            
            // Right vertical tube
            drawer.DrawCube(length - size, 0, 0, size, size, 60.375);
        }

        /// <summary>
        /// Renders step 2: the small L-shaped pieces (2 pieces)
        /// </summary>
        private void RenderEndOfRowProtectionStep2(IDrawer3D drawer, float length)
        {
            var lengthDiff = length / 77.625F;
            var size = EndRowProtectionTubeDimension;
            var xLength = 32.5F * lengthDiff;

            // Inner frame is shorter by the scaled 32.5 and is drawn from the already shifted
            // origin. Example: length 28 leaves about 16.28.
            length = length - xLength;

            // Left vertical tube (shorter height)
            drawer.DrawCube(0, 0, 0, size, size, 18.188);
            
            // Horizontal tube
            drawer.DrawCube(0, 0, 18.188 - size, length, size, size);
            
            // Right vertical tube (shorter height)
            drawer.DrawCube(length - size, 0, 0, size, size, 18.188);
        }

        /// <summary>
        /// Renders step 3: the two angled tubes
        /// </summary>
        private void RenderEndOfRowProtectionStep3(IDrawer3D drawer, float length)
        {
            var lengthDiff = length / 77.625F;
            var size = EndRowProtectionTubeDimension;
            var xLength = 32.5F * lengthDiff;
            // Horizontal run of each angled tube is (20 minus two tube sizes) times the scale, so
            // 15 at scale 1.
            var x = (20 - (size * 2)) * lengthDiff;
            var z = 41.925;

            var tubeLength = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(z, 2));
            // Example at scale 1: sqrt(15² + 41.925²) is about 44.53, and asin(41.925/44.53) is
            // about 70.3 degrees of tilt.
            var angle = MathHelper.RadiansToDegrees(Math.Asin(z / tubeLength));

            // Left angled tube
            drawer.Save();
            // Tubes start on top of the 18.188-high inner uprights, one tube size along y.
            drawer.SetOrigin(0, size, 18.188, angle, 0, 0);
            drawer.DrawCube(size, tubeLength, size);
            // Translation moves in the rotated frame to the inner right upright, so both angled
            // tubes share the same tilt.
            drawer.Translate(length - xLength - size, 0, 0);
            
            // Right angled tube
            drawer.DrawCube(size, tubeLength, size);
            drawer.Restore();
        }

        /// <summary>
        /// Renders step 4: the small diagonal tubes (connecting corners)
        /// </summary>
        private void RenderEndOfRowProtectionStep4(IDrawer3D drawer, float length)
        {
            var lengthDiff = length / 77.625F;
            var size = EndRowProtectionTubeDimension;
            var xLength = 32.5F * lengthDiff;
            var angle = 43;
            // Fixed 43-degree diagonals whose length is sqrt(17.5² + 16²), about 23.71, times the
            // scale.
            var y = Math.Sqrt(Math.Pow(20 - size, 2) + Math.Pow(16, 2)) * lengthDiff;

            // Left diagonal tube
            drawer.Save();
            // Left tube rotates by -47 and is drawn with negative length, so it reaches outward
            // from the inner left corner.
            drawer.SetOrigin(0, 0, 0, 0, 0, angle - 90);
            drawer.DrawCube(-y, size, size);
            drawer.Restore();

            // Right diagonal tube
            drawer.Save();
            // Right tube starts at the inner right end, length minus the inset, and rotates by
            // +47, mirroring the left one.
            drawer.SetOrigin(length - xLength, 0, 0, 0, 0, 90 - angle);
            drawer.DrawCube(y, size, size);
            drawer.Restore();
        }

        /// <summary>
        /// Gets the floor angle positions for a carriage.
        /// Returns tuples of (x, y, z, length)
        /// </summary>
        private IEnumerable<(float x, float y, float z, double length)> GetFloorAnglePositions(Carriage carriage)
        {
            var list = new List<(float x, float y, float z, double length)>();

            if (!(carriage.System is StationaryHiBaySystem hiBaySystem) || hiBaySystem.FullLengthFloorAngle == StationaryHiBaySystem.FullLengthFloorAngleEnum.None)
            {
                return list;
            }

            var segmentLengths = new List<double>();
            // Floor angles cover carriage.Height plus 7, cut into pieces of at most 120, and the
            // pieces are laid end to end along y.
            var totalHeight = carriage.Height + 7d;

            if (totalHeight < 120)
            {
                segmentLengths.Add(totalHeight);
            }
            else if (Math.Floor(totalHeight / 120) * 120 + 24 <= totalHeight)
            {
                var last = totalHeight - 120;

                for (var height = last; height >= 0; height -= 120)
                {
                    segmentLengths.Add(120);
                    last = height;
                }

                segmentLengths.Add(last);
            }
            else
            {
                // Smaller leftover: a 24 piece goes first, so the final piece is not shorter than
                // 24. Example: 250 gives 24, 120, 106; 130 gives 24, 106; 120 gives 24, 96.
                var last = totalHeight - 24;
                segmentLengths.Add(24);

                for (var height = last - 120; height >= 0; height -= 120)
                {
                    segmentLengths.Add(120);
                    last = height;
                }

                segmentLengths.Add(last);
            }

            var z = 0F;
            // Right-hand angles go past the far edge of the last face, beyond both faces and the
            // flue when double faced.
            var rightX = carriage.IsDoubleFace ? carriage.ShelfDepth.Value * 2 + carriage.FlueSpacer.Value : carriage.ShelfDepth.Value;

            switch (hiBaySystem.FullLengthFloorAngle)
            {
                case StationaryHiBaySystem.FullLengthFloorAngleEnum.LeftOnly:
                    foreach (var length in segmentLengths)
                    {
                        list.Add((0, z, 0, length));
                        z += (float)length;
                    }
                    break;
                case StationaryHiBaySystem.FullLengthFloorAngleEnum.RightOnly:
                    foreach (var length in segmentLengths)
                    {
                        // FloorAngleWidth plus 2 here, minus the FloorAngleHeight shift in the
                        // renderers, puts the right angle at rightX plus 1. Example: ShelfDepth 24
                        // single face gives x 25.
                        list.Add((rightX + FloorAngleWidth + 2, z, 0, length));
                        z += (float)length;
                    }
                    break;
                case StationaryHiBaySystem.FullLengthFloorAngleEnum.BothSides:
                    foreach (var length in segmentLengths)
                    {
                        list.Add((0, z, 0, length));
                        z += (float)length;
                    }

                    // Offset is reset so the right-side pieces start again at y 0 and line up with
                    // the left-side ones.
                    z = 0F;

                    foreach (var length in segmentLengths)
                    {
                        list.Add((rightX + FloorAngleWidth + 2, z, 0, length));
                        z += (float)length;
                    }
                    break;
            }

            return list;
        }

        /// <summary>
        /// Renders floor angles for a carriage.
        /// </summary>
        private void RenderFloorAngles(IDrawer3D drawer, Carriage carriage)
        {
            drawer.Save();
            
            // Every angle is shifted 4 toward negative x, so the left angle ends at the front edge
            // of the shelving.
            drawer.Translate(-FloorAngleHeight, 0, 0);

            foreach (var position in this.GetFloorAnglePositions(carriage))
            {
                drawer.DrawCube(position.x, 0, position.z, FloorAngleWidth, carriage.Height, FloorAngleHeight);
            }

            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer, Section section)
        {
            // Nothing to render here bro!
        }

        public override void DrawSide(IGraphics2D drawer, ElevationContext context)
        {
            var section = context.Section;

            var groupShelf = section.GetGroupShelf();
            var frames = this.GetFramesPositions(section);

            drawer.Save();

            // Shelves are drawn one frame width in, past the first frame rectangle drawn below.
            drawer.Translate(BaseFrameWidthDepth, 0);

            groupShelf.DrawSide(drawer, context);

            if (Section.HasTop(section))
            {
                var topShelf = this.GetTopShelf(section);

                if (topShelf != null)
                {
                    topShelf.DrawSide(drawer, 0, 0, context, false);
                    // Comment text is placed just under the top shelf: ShelvingHeight minus the
                    // shelf thickness minus 0.3.
                    topShelf.DrawSideComment(drawer, 0, section.Carriage.ShelvingHeight.Value - topShelf.GetAbstractShelf().GetThickness() - 0.3F, section);
                }
            }

            drawer.Restore();

            drawer.Save();

            // The side view's horizontal axis is the carriage length, so the frame rectangles use
            // y from the section's bottom and top frames.
            foreach (var position in frames)
            {
                drawer.DrawRectangle(position.y, position.z, BaseFrameWidthDepth, section.Carriage.ShelvingHeight.Value);
            }

            drawer.Restore();
        }

        public override void DrawFront(IGraphics2D drawer, ElevationContext context)
        {
            var section = context.Section;

            drawer.Save();
            // Floor angles are drawn before the translation for the second face, so they are drawn
            // once.
            this.DrawFrontFloorGuideAngle(drawer, section.Carriage);
            this.DrawFrontSingleShelving(drawer, context);

            if (section.Carriage.IsDoubleFace)
            {
                // Flue spacers are drawn before the translation, at x ShelfDepth, between the
                // faces.
                this.DrawFrontFlueSpacers(drawer, section);
                // The second face in 2D is shifted but not mirrored, unlike the 3D render.
                drawer.Translate(section.ShelfDepth + section.Carriage.FlueSpacer.Value, 0);
                this.DrawFrontSingleShelving(drawer, context);
            }
            
            drawer.Restore();
        }

        private void DrawFrontFlueSpacers(IGraphics2D drawer, Section section)
        {
            // Only the spacers of the first frame line (y 0) are kept, giving one column of
            // spacers in the front elevation.
            foreach (var position in this.GetFlueSpacersPositions(section.Carriage).Where(x => x.sectionY == 0))
            {
                drawer.DrawRectangle(position.sectionX, position.sectionZ, position.length, FlueSpacerHeight);
            }
        }

        /// <summary>
        /// Plan layout of the sections, stacked along y with one frame width before each section.
        /// </summary>
        protected override void DrawLayoutSections(IGraphics2D drawer, Carriage carriage)
        {
            var x = 0;
            var y = BaseFrameWidthDepth;

            foreach (Section section in carriage.Sections)
            {
                var isSectionSelected = section.IsSelected;
                // Selection is cleared while the section draws and put back afterwards; if a draw
                // call throws, the section stays deselected.
                section.IsSelected = false;

                if (section.IsBackToBack())
                {
                    section.DrawBox(drawer, x, y);
                    section.DrawGroupShelf(drawer, x, y);
                    section.DrawDimension(drawer, x, y);
                    this.DrawLayoutSectionWithFlueSpacer(drawer, section, x, y);
                }
                else
                {
                    section.DrawBox(drawer, x, y);
                    section.DrawGroupShelf(drawer, x, y);
                    section.DrawDimension(drawer, x, y);
                }

                // Next section starts after this one's height and one frame width.
                y += section.GetHeight() + BaseFrameWidthDepth;
                section.IsSelected = isSectionSelected;
            }
        }

        /// <summary>
        /// Draws both faces side by side with the flue between them, plus flue-spacer rectangles
        /// one FrameDepth tall just before and just after the section.
        /// </summary>
        private void DrawLayoutSectionWithFlueSpacer(IGraphics2D drawer, Section section, float x, float y)
        {
            drawer.DrawRectangle(x, y, section.ShelfDepth, section.Height);
            drawer.DrawRectangle(x + section.Carriage.FlueSpacer.Value + section.ShelfDepth, y, section.ShelfDepth, section.Height);
            drawer.DrawRectangle(x + section.ShelfDepth, y - FrameDepth, section.Carriage.FlueSpacer.Value, FrameDepth);
            drawer.DrawRectangle(x + section.ShelfDepth, y + section.Height, section.Carriage.FlueSpacer.Value, FrameDepth);
        }

        public override string GetCenterToCenter(float value)
        {
            // Imperial values add one FrameWidth for frame-centre spacing (36 becomes 39.25);
            // metric values are shown as given.
            return this.GetCenterToCenter(MeasureService.IsMeter(value) ? MeasureService.GetFixedMeasureString(value) : GetDimensionText(value + FrameWidth));
        }

        private void DrawFrontSingleShelving(IGraphics2D drawer, ElevationContext context)
        {
            drawer.Save();

            var section = context.Section;
            var groupShelf = section.GetGroupShelf();
            var frames = this.GetFramesPositions(section);

            drawer.Save();

            // Shelves are drawn at the origin as seen from the left side.
            groupShelf.DrawElevationB(drawer, this.System, 0, 0, section, Shelf.ShelfSide.Left);

            if (Section.HasTop(section))
            {
                this.GetTopShelf(section)?.DrawFront(drawer, 0, 0, section, Shelf.ShelfSide.Left);
            }

            drawer.Restore();

            drawer.Save();

            foreach (var position in frames)
            {
                // Front view uses x: the front upright at 0 and the back upright at ShelfDepth
                // minus FrameDepth.
                drawer.DrawRectangle(position.x, position.z, BaseFrameWidthDepth, section.Carriage.ShelvingHeight.Value);
            }

            drawer.Restore();
        }

        private void DrawFrontFloorGuideAngle(IGraphics2D drawer, Carriage carriage)
        {
            drawer.Save();
            drawer.Translate(-FloorAngleHeight, 0);

            foreach (var position in this.GetFloorAnglePositions(carriage))
            {
                var x = position.x;

                // Front view shows only the angle's cross-section, FloorAngleWidth by
                // FloorAngleHeight, at each position's x.
                drawer.DrawRectangle(x, 0, FloorAngleWidth, FloorAngleHeight);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Plan-view extras for the carriage; the x and y arguments are not used.
        /// </summary>
        public override void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y)
        {
            this.DrawEndRowProtection(drawer, carriage);
            this.DrawFloorGuideAngle(drawer, carriage);
        }

        private void DrawFloorGuideAngle(IGraphics2D drawer, Carriage carriage)
        {
            drawer.Save();

            drawer.Translate(-FloorAngleHeight, 0);

            foreach (var position in this.GetFloorAnglePositions(carriage))
            {
                var x = position.x;

                // In plan, each angle rectangle spans carriage.Height along y.
                drawer.DrawRectangle(x, 0, FloorAngleWidth, carriage.Height);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Draws end of row protection for side view elevations.
        /// </summary>
        private void DrawEndRowProtection(IGraphics2D drawer, Carriage carriage)
        {
            drawer.Save();

            foreach (var position in this.GetEndOfRowPositions(carriage))
            {
                drawer.Translate(position.x, position.y);
                drawer.Rotate(position.rotation);
                this.DrawOneEndRowProtection(drawer, (float)position.length);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Draws one end of row protection with a specified length on the X-Y plane.
        /// </summary>
        private void DrawOneEndRowProtection(IGraphics2D drawer, float length)
        {
            
            // Same scaling as RenderOneEndOfRowProtection: length over 77.625 scales the 32.5
            // inset and 17.5 drop.
            var lengthDiff = length / 77.625F;
            var xOffset = (32.5F * lengthDiff) / 2;
            var y = 17.5F * lengthDiff;

            drawer.Save();
            // Plan view shows the outer frame as a single bar, length by one tube size.
            drawer.DrawRectangle(0, 0, length, EndRowProtectionTubeDimension);

            drawer.Translate(xOffset, -y);
            this.DrawEndOfRowProtectionStep2_3(drawer, length);
            this.DrawEndOfRowProtectionStep4(drawer, length);

            drawer.Restore();
        }

        private void DrawEndOfRowProtectionStep2_3(IGraphics2D drawer, float length)
        {
            var lengthDiff = length / 77.625F;
            var y = 17.5F * lengthDiff;
            var size = EndRowProtectionTubeDimension;
            var x = 32.5F * lengthDiff;

            // Inner frame length without the scaled inset, as in the 3D step 2.
            length -= x;

            drawer.Save();
            drawer.DrawRectangle(0, 0, length, size); // Horizontal tube.
            // Side tubes reach y, the scaled 17.5, and connect the inner bar to the outer bar
            // drawn by the caller.
            drawer.DrawRectangle(0, 0, size, y); // Left vertical tube.
            drawer.Translate(length - size, 0);
            drawer.DrawRectangle(0, 0, size, y); // Right vertical tube.
            drawer.Restore();
        }

        private void DrawEndOfRowProtectionStep4(IGraphics2D drawer, float length)
        {
            var lengthDiff = length / 77.625F;
            var size = EndRowProtectionTubeDimension;
            var xLength = 32.5F * lengthDiff;
            var angle = 43;
            // Same 23.71 times scale length and 43-degree angle as the 3D step 4.
            var y = (float)Math.Sqrt(Math.Pow(20 - size, 2) + Math.Pow(16, 2)) * lengthDiff;

            // Left angled tube
            drawer.Save();
            drawer.Rotate(angle - 90);
            drawer.DrawRectangle(0, 0, -y, size);
            drawer.Restore();

            // Right angled tube
            drawer.Save();
            drawer.Translate(length - xLength, 0);
            drawer.Rotate(90 - angle);
            drawer.DrawRectangle(0, 0, y, size);
            drawer.Restore();
        }

        public override float GetSectionHeight(Section section)
        {
            // Adds one frame depth below and one above the base section height.
            return base.GetSectionHeight(section) + (FrameDepth * 2);
        }

        public override void Calculate(BOM quote, Carriage carriage)
        {
            this.CalculateCarriage(quote, carriage);
            this.CalculateEndOfRowProtection(quote, carriage);
            this.CalculateFloorAngle(quote, carriage);

            // Double-faced carriages get flue spacers once and a second set of frames, tubes,
            // braces, kickstrips, anchors and shims for the other face.
            if (carriage.IsDoubleFace)
            {
                this.CalculateFlueSpacers(quote, carriage);
                this.CalculateCarriage(quote, carriage);
            }
        }

        private void CalculateCarriage(BOM quote, Carriage carriage)
        {
            // One frame per section plus one, coded by shelf depth (two digits) and shelving
            // height (three digits).
            quote.AddProduct(
                carriage.Sections.Count + 1,
                BOM.Format("HB.BF-D-{0:00}X{1:000}/KD", carriage.ShelfDepth.Value, carriage.ShelvingHeight.Value),
                "",
                "",
                Material.MaterialEnum.Normal);

            this.CalculateTubes(quote, carriage);
            this.CalculateBraces(quote, carriage);
            this.CalculateKickstrips(quote, carriage);
            this.CalculateAnchorShims(quote, carriage);
        }

        private void CalculateTubes(BOM quote, Carriage carriage)
        {
            foreach (var position in this.GetTubesPositions(carriage))
            {
                // One line per tube, coded by its length.
                quote.AddProduct(1, BOM.Format("HB.429.0{0:NNDDD}.01", position.length), "", "", Material.MaterialEnum.Normal);
            }
        }

        private void CalculateBraces(BOM quote, Carriage carriage)
        {
            var horizonalPositions = this.GetBackBracesHorizontalPositions(carriage);
            var diagonalPositions = this.GetBackBracesDiagonalPositions(carriage);

            foreach (var position in horizonalPositions)
            {
                // Horizontal and diagonal back braces share the code prefix and differ only in the
                // length encoded in it.
                quote.AddProduct(1, BOM.Format("HB.428.{0:NNDDD}.01", position.depth), "", "", Material.MaterialEnum.Normal);
            }

            foreach (var position in diagonalPositions)
            {
                quote.AddProduct(1, BOM.Format("HB.428.{0:NNDDD}.01", position.blockLength), "", "", Material.MaterialEnum.Normal);
            }
        }

        private void CalculateFlueSpacers(BOM quote, Carriage carriage)
        {
            foreach (var position in this.GetFlueSpacersPositions(carriage))
            {
                quote.AddProduct(1, BOM.Format("HB.105.{0:NNDDD}.01", position.length), "", "", Material.MaterialEnum.Normal);
            }
        }

        private void CalculateKickstrips(BOM quote, Carriage carriage)
        {
            foreach (var position in this.GetKickstripsPositions(carriage))
            {
                quote.AddProduct(1, BOM.Format("HB.431.{0:NNDDD}.01", position.length), "", "", Material.MaterialEnum.Normal);
            }
        }

        private void CalculateAnchorShims(BOM quote, Carriage carriage)
        {
            // Two positions per frame line, so halving gives N+1 frames. Example: 3 sections give
            // 4 frames, 8 anchors and 12 shims.
            var framesCount = this.GetFramesPositions(carriage).Count() / 2;

            quote.AddProduct(framesCount * 2, "HB.ANCHOR-TYP", "", "", Material.MaterialEnum.Normal);
            quote.AddProduct(framesCount * 3, "HB.SHIM-063-C", "", "", Material.MaterialEnum.Normal);
        }

        /// <summary>
        /// Calculates end of row protection BOM entries.
        /// </summary>
        private void CalculateEndOfRowProtection(BOM quote, Carriage carriage)
        {
            foreach (var position in this.GetEndOfRowPositions(carriage))
            {
                // One line per bar, coded by its full length; BothEnds gives two lines.
                quote.AddProduct(1, BOM.Format("HB.103.{0:NNDDD}.01", position.length), "", "", Material.MaterialEnum.Normal);
            }
        }

        /// <summary>
        /// Calculates floor angle BOM entries.
        /// </summary>
        private void CalculateFloorAngle(BOM quote, Carriage carriage)
        {
            foreach (var position in this.GetFloorAnglePositions(carriage))
            {
                // One line per floor-angle piece, so the 120-length split in
                // GetFloorAnglePositions decides how many lines there are.
                quote.AddProduct(1, BOM.Format("HB.440.{0:#N}0.01", position.length), "", "", Material.MaterialEnum.Normal);
            }
        }
    }
}
