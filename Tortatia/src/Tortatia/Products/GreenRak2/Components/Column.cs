/*
 * A handle column component adds a handle part to the quote based on HandleType. It draws a DWG
 * front view with two label images, a plain rectangle in side view, and a 3D handle model with the
 * same labels. The label size constants are shared by the 2D and 3D paths, so the labels keep the
 * same proportions in both. The label methods are virtual hooks, so subclasses can replace what
 * gets drawn beside the handle.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using System.Drawing;
using Tortatia.Products.Shared;

namespace Tortatia.Products.GreenRak2.Components
{
    using System;
    using System.IO;
    using Foundation.Platform;
    using Tortatia.MoDraw;
    using MoMoney;
    using MD = Tortatia.Products.Shared;

    public class Column : global::MoDraw.Product
    {
        protected const float TrolleyDepth = 4.25f;
        protected const float ColumnWidth = 4.188f;
        protected const float ColumnDepth = 1.5f;
        protected const float ColumnHeight = 40.125f;
        protected const float C38_720_005_LabelWidth = 14.566f;
        protected const float C38_720_005_LabelHeight = 3.248f;
        protected const float C38_719_003_LabelWidth = 4.70f;
        protected const float C38_719_003_LabelHeight = 1.37f;

        public MD.FrontRearEnum FrontRear { get; set; }
        public double Width { get; set; }
        public string Color { get; set; }
        public GreenRakSystem.HandleTypeEnum HandleType { get; set; }

        public static Lazy<IDrawable3D> Handle3D = new Lazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(TortatiaResources.HANDLE_SAFECRANK)));
        public static Lazy<IDrawable2D> FrontDWG = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(TortatiaResources.HANDLE_SAFECRANK_FRONT)));


        /// <summary>
        /// SafeCrank adds a fixed part. Manual adds a part whose code is built from Width - 0.25,
        /// so a Width of 48 gives 47.75. Any other handle type, or a FrontRear value other than
        /// Front or Rear, adds nothing.
        /// </summary>
        public override void Calculate(BOM quote)
        {
            switch (HandleType)
            {
                case GreenRakSystem.HandleTypeEnum.SafeCrank:
                    switch (FrontRear)
                    {
                        case MD.FrontRearEnum.Front:
                            quote.AddProduct(1, BOM.Format("GR.140.001"), "", Color);
                            break;
                        case MD.FrontRearEnum.Rear:
                            quote.AddProduct(1, BOM.Format("GR.140.001"), "", Color);
                            break;
                    }
                    break;

                case GreenRakSystem.HandleTypeEnum.Manual:
                    switch (FrontRear)
                    {
                        case MD.FrontRearEnum.Front:
                            quote.AddProduct(1, BOM.Format("GR.124.{0:00.000}", Width - 0.25), "", Color);
                            break;
                        case MD.FrontRearEnum.Rear:
                            quote.AddProduct(1, BOM.Format("GR.124.{0:00.000}", Width - 0.25), "", Color);
                            break;
                    }
                    break;
            }
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            // The handle is placed relative to the right edge at Width - 22. The labels are drawn
            // inside this shifted frame, so they move with the handle.
            drawer.Translate(Width - 17 - 5, 0);

            FrontDWG.Value?.Draw(drawer);

            DrawFrontLabel(drawer);
            drawer.Restore();
        }

        protected virtual void DrawFrontLabel(IDrawer drawer)
        {
            DrawFrontGreenRakLabel(drawer);
            DrawFrontTortatiaLabel(drawer);
        }

        private void DrawFrontTortatiaLabel(IDrawer drawer)
        {
            drawer.Save();
            // The logo label is rotated -90 so that it runs vertically along the column.
            drawer.Translate(12.5, 29.125);
            drawer.Rotate(-90);

            drawer.DrawImage(TortatiaResources.C38_720_005, C38_720_005_LabelWidth, C38_720_005_LabelHeight);
            drawer.Restore();
        }

        private void DrawFrontGreenRakLabel(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(11.5, 41.569f);
            drawer.DrawImage(TortatiaResources.C38_719_003, C38_719_003_LabelWidth, C38_719_003_LabelHeight);
            drawer.Restore();
        }

        /// <summary>
        /// The side view is a fixed rectangle of the column depth and height, offset left of the
        /// origin by the two translations.
        /// </summary>
        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(-1, 0);
            drawer.DrawRectangle(-1.5, 0, ColumnDepth, ColumnHeight);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            // The handle origin is set relative to Width, mirroring the 2D offset. The labels
            // share this origin, so their positions are relative to the handle.
            drawer.SetOrigin(Width - 7.325, -1.6, 3.20, 90, 0, 0);
            Handle3D.Value.Render(drawer);
            RenderLabel(drawer);
            drawer.Restore();
        }

        protected virtual void RenderLabel(IDrawer3D drawer)
        {     
            RenderGreenRakLabel(drawer);
            RenderLabelTortatiaLabel(drawer);
        }

        private void RenderLabelTortatiaLabel(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetOrigin(-2.25, 27.125, 2.40, 0, 0, -90);
            drawer.DrawImage(TortatiaResources.C38_720_005, C38_720_005_LabelWidth, C38_720_005_LabelHeight);
            drawer.Restore();
        }

        private void RenderGreenRakLabel(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetOrigin(-3, 39.819f, 2.51, 0, 0, 0);
            drawer.DrawImage(TortatiaResources.C38_719_003, C38_719_003_LabelWidth, C38_719_003_LabelHeight);
            drawer.Restore();
        }
    }
}
