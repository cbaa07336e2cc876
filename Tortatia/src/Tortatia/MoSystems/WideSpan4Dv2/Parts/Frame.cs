/*
 * Models one frame of a wide-span shelving unit: a post at each side of Depth, horizontal crosses
 * at section lines and diagonal blocks between them. Sizes come from a Section, which sets Width
 * from the section height, Depth from the carriage width and Height from the shelving height, with
 * two sections. The front view and 3D render first call Initialize to rebuild Crosses and Blocks
 * from GetSections, so both reflect the current fields. The side view draws only the posts, and
 * the top view draws nothing. Calculate adds the frame product code and, for mobile units, a
 * carriage part.
 */
using System.Collections.Generic;
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using ProductsNET;
using Utils.Core;
using Vertex3 = Foundation.Drawing3D.Vertex3;


namespace Tortatia.MoSystems.WideSpan4Dv2.Parts
{
    public class Frame : IDrawable , IRenderer
    {
        #region Fields

        public const float POST_WIDTH = 2;
        private const float CROSS = 1;
        /// <summary>
        /// POS_FIRST is the height of the first section line (6.75) and DIST is the gap (4.75) kept
        /// between a section line and each end of a diagonal block.
        /// </summary>
        private const float POS_FIRST = 6 + 3f / 4;
        private const float DIST = 4 + 3f / 4;

        public float Depth;
        public float Height;
        public int SecCount;
        public float Width;
        private readonly List < Block > Blocks = new List<Block>();
        private readonly List<Cross> Crosses = new List<Cross>();

        #endregion

        #region Constructors

        public Frame()
        {
        }

        public Frame(Section section)
        {
            Width = section.Height;
            Depth = section.Carriage.GetCarriageWidth();
            Height = section.ShelvingHeight.Value;
            SecCount = 2;
        }

        #endregion

        #region Public methods

        public void Calculate(BOM bom, bool mobile)
        {
            // The code gets a "1" after WFRAME when Height is at least 96 (8*12); Depth and Height
            // are formatted by ProductAPI patterns.
            var frame=ProductAPI.Format("4D.WFRAME{0}.{1:8TH}.{2:0000_8TH}", Height >= 8*12 ? "1" : "", Depth, Height);
            bom.AddProduct(1,frame);
            if (mobile)
            {
                // Mobile frames also take one FR4DCH.
                bom.AddProduct(1, "FR4DCH");
            }
        }

        #endregion

        #region  IDrawable Implementation


        /// <summary>
        /// Returns this frame cast to T, or null when it does not implement T.
        /// </summary>
        public T GetI<T>() where T : class
        {
            return this as T;
        }

        void IDrawable.DrawTop(IGraphics2D g)
        {
        }

        void IDrawable.DrawFront(IGraphics2D g)
        {
            // Rebuilt on each draw so changes to Height or SecCount show up.
            Initialize();
            g.DrawRectangle(0, 0, POST_WIDTH, Height, Color.Black, Color.White);
            g.DrawRectangle(Depth - POST_WIDTH, 0, POST_WIDTH, Height, Color.Black, Color.White);

            // Each cross fills the inner gap between the posts and is CROSS tall.
            foreach (var cross in Crosses)
                g.DrawRectangle(POST_WIDTH, cross.Position, Depth - 2 * POST_WIDTH, CROSS, Color.Black, Color.White);

            foreach (var block in Blocks)
            {
                // A block is drawn as two parallel lines CROSS apart. Left runs from the left post
                // at its lower end to the right post at its upper end, and Right mirrors it.
                switch (block.Orientation)
                {
                    case Block.OrientationEnum.Left:
                        g.DrawLine(POST_WIDTH, block.Position - CROSS / 2, Depth - POST_WIDTH,
                            block.Position + block.Height - CROSS / 2);
                        g.DrawLine(POST_WIDTH, block.Position + CROSS / 2, Depth - POST_WIDTH,
                            block.Position + block.Height + CROSS / 2);
                        break;
                    case Block.OrientationEnum.Right:
                        g.DrawLine(Depth - POST_WIDTH, block.Position - CROSS / 2, POST_WIDTH,
                            block.Position + block.Height - CROSS / 2);
                        g.DrawLine(Depth - POST_WIDTH, block.Position + CROSS / 2, POST_WIDTH,
                            block.Position + block.Height + CROSS / 2);
                        break;
                }
            }
        }

        void IDrawable.DrawSide(IGraphics2D g)
        {
            // With CROSS 1 and POST_WIDTH 2, the side posts are centred on 0 and on Width.
            g.DrawRectangle(-CROSS, 0, POST_WIDTH, Height, Color.Black, Color.White);

            g.DrawRectangle(Width - CROSS, 0, POST_WIDTH, Height, Color.Black, Color.White);
        }

        #endregion


        #region IRenderer Implementation

        void IRenderer.Render(IDrawer3D g3D)
        {
            Initialize();
            // Posts are square cubes POST_WIDTH wide, offset by −1 in y.
            g3D.DrawCube(0, -1, 0, POST_WIDTH, POST_WIDTH, Height);

            g3D.DrawCube(Depth - POST_WIDTH, -1, 0, POST_WIDTH, POST_WIDTH, Height);

            foreach (var cross in Crosses)
                g3D.DrawCube(POST_WIDTH, -1, cross.Position, Depth - 2 * POST_WIDTH, 2 * POST_WIDTH, CROSS);

            foreach (var block in Blocks)
            {
                g3D.Save();
                switch (block.Orientation)
                {
                    case Block.OrientationEnum.Left:
                        // Left blocks start at their lower end and turn by the negative angle.
                        // Right blocks start at their upper end and turn by the positive angle, so
                        // the two slope in mirror.
                        g3D.Translate(1, -1.0 / 2, block.Position);
                        g3D.Rotate(-block.GetAngle(Depth), 0, 1, 0);

                        break;
                    case Block.OrientationEnum.Right:
                        g3D.Translate(1, -1.0 / 2, block.Position + block.Height);
                        g3D.Rotate(+block.GetAngle(Depth), 0, 1, 0);
                        break;
                }
                // The cube length comes from GetLength, so it spans from post to post along the
                // diagonal.
                g3D.DrawCube(0, 0, 0, block.GetLength(Depth), CROSS, CROSS);
                g3D.Restore();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Section lines are POS_FIRST, then SecCount−1 equal steps of (Height−POS_FIRST)/SecCount,
        /// then Height. For Height 96 and SecCount 2 the step is 44.625, giving 6.75, 51.375 and
        /// 96.
        /// </summary>
        private List<float> GetSections()
        {
            var heights = new List<float>();

            heights.Add(POS_FIRST);
            var pos = POS_FIRST;

            for (var i = 0; i < SecCount - 1; i++)
            {
                pos += (Height - POS_FIRST) / SecCount;
                heights.Add(pos);
            }

            heights.Add(Height);

            return heights;
        }

        private void Initialize()
        {
            var sections = GetSections();

            InitializeBlocks(sections);
            InitializeCrosses(sections);
        }

        /// <summary>
        /// Each interval gets a block from sections[i]+DIST to sections[i+1]−DIST, alternating Left
        /// and Right from Left. For the interval 6.75–51.375 that gives position 11.5 and height
        /// 35.125.
        /// </summary>
        private void InitializeBlocks(List<float> sections)
        {
            Blocks.Clear();
            for (var i = 0; i < sections.Count - 1; i++)
            {
                var block = new Block();
                block.Position = sections[i] + DIST;
                block.Height = (sections[i + 1] - DIST) - (block.Position);
                block.Orientation = i%2 == 0 ? Block.OrientationEnum.Left : Block.OrientationEnum.Right;
                Blocks.Add(block);
            }
        }

        /// <summary>
        /// One cross sits CROSS below every section line, with the last at Height−CROSS. For the
        /// example above that gives 5.75, 50.375 and 95.
        /// </summary>
        private void InitializeCrosses(List<float> sections)
        {
            Crosses.Clear();
            for (var i = 0; i < sections.Count - 1; i++)
            {
                Crosses.Add(new Cross(sections[i] - CROSS));
            }
            Crosses.Add(new Cross(Height - CROSS));
        }

        #endregion

        #region Nested classes

        private class Cross
        {
            public readonly float Position;

            public Cross(float position)
            {
                Position = position;
            }
        }

        private class Block
        {
            public float Height;
            public OrientationEnum Orientation;
            public float Position;

            /// <summary>
            /// Both the angle and the length take the horizontal run depth−POST_WIDTH and the rise
            /// Height as inputs.
            /// </summary>
            public float GetAngle(float depth)
            {
                return MathService.GetRotation(depth - POST_WIDTH, Height);
            }

            public float GetLength(float depth)
            {
                return MathService.GetDistance(depth - POST_WIDTH, Height);
            }

            #region Nested classes

            public enum OrientationEnum
            {
                Left,
                Right
            }

            #endregion
        }

        #endregion
    }
}
