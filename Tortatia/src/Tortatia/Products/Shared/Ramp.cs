/*
 * Holds a ramp's name, description, depth and width, and draws the ramp on a 2D plan as a
 * black-edged brown rectangle on one side of a reference line. Width is set only by direct
 * assignment, since neither constructor sets it.
 */
namespace Tortatia.Products.Shared
{
    using System.Drawing;
    using Foundation;
    using Foundation.Canvas;

    public class Ramp
    {
        #region Private Members

        private readonly string Comment;

        #endregion

        #region Public Members

        public float Depth;

        public string Description;

        public string Name;

        public float Width;

        #endregion

        #region Constructors

        public Ramp()
        {
        }

        public Ramp(string name, string description, float depth, string comment)
        {
            this.Name = name;
            this.Description = description;
            this.Depth = depth;
            this.Comment = comment;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A depth of 0 draws nothing. With IsFront the rectangle spans from Y minus depth up to Y,
        /// otherwise from Y to Y plus depth. Example: Y 100 and depth 12 give 88 to 100 in front,
        /// and 100 to 112 otherwise.
        /// </summary>
        public void DrawPlan(IGraphics2D G, float X, float Y, bool IsFront)
        {
            if (this.Depth != 0)
            {
                if (IsFront)
                {
                    G.DrawRectangle(X, Y - this.Depth, this.Width, this.Depth, Color.Black, Color.SaddleBrown);
                }
                else
                {
                    G.DrawRectangle(X, Y, this.Width, this.Depth, Color.Black, Color.SaddleBrown);
                }
            }
        }

        public string GetComment()
        {
            return Foundation.Globalization.GetDocumentText(this.Comment);
        }

        #endregion
    }
}
