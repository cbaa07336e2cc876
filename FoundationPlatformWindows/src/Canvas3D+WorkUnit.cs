/*
 * Runs a render callback on a background worker, drawing through a new EyeshotGraphics3D bound to
 * the model's document. When the work completes, it finishes the drawer, refreshes the model's
 * bounds and clipping planes, and then repaints or refits the view. Errors from either phase are
 * collected in Exceptions instead of being thrown. Context holds the current transform, material
 * name and texture scales.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using dd = devDept;
using Foundation.Drawing3D;
using Utils.Windows;

namespace Foundation.Platform.Windows
{
    /// <summary>
    /// Background work that draws the model on its own thread, so the interface stays responsive while a model draws.
    /// </summary>
    internal class Canvas3DWorkUnit : dd.WorkUnit
    {
        protected readonly EyeshotGraphics3D Drawer;
        protected readonly RenderDelegate Render;
        protected readonly dd.Eyeshot.Control.Design Model;
        protected readonly Drawing3DQuality Quality;
        protected readonly bool KeepView;

        /// <summary>
        /// Filled by both DoWork and WorkCompleted, which never rethrow, so callers must check it
        /// to learn of failures.
        /// </summary>
        public List<Exception> Exceptions = new List<Exception>();

        public Canvas3DWorkUnit(RenderDelegate render, dd.Eyeshot.Control.Design model, Drawing3DQuality quality, EyeshotRenderOptions options, bool keepView)
        {
            Model = model;
            Render = render;
            Quality = quality;
            KeepView = keepView;

            Drawer = new EyeshotGraphics3D(options);
            Drawer.SetModel(Model.Document);
        }

        public override void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                // Render runs under the chosen quality. A null Render draws nothing but still lets
                // WorkCompleted run.
                Drawing3DQuality.Run(Quality, () => { Render?.Invoke(Drawer); });
            }
            catch (Exception exception)
            {
                Exceptions.Add(exception);
            }
        }

        public override void WorkCompleted(object sender)
        {
            try
            {
                // Drawing is finalised before the bounds and near/far planes are recomputed from
                // the model.
                Drawer.Finish();

                Model.UpdateBoundingBox();
                Model.AdjustNearAndFarPlanes();

                // With KeepView the camera stays where it is and the model is only repainted.
                // Otherwise ZoomFit refits the view to the new contents.
                if (KeepView)
                {
                    Model.Invalidate();
                }
                else
                {
                    Model.ZoomFit();
                }
            }
            catch (Exception exception)
            {
                Exceptions.Add(exception);
            }
        }
    }

    /// <summary>
    /// The current transform and material a drawer applies to whatever it draws next.
    /// </summary>
    internal class Context
    {
        public Utils.Core.Matrix4x4 Matrix;
        public string Material;
        public double TextureScaleX;
        public double TextureScaleY;

        public Context()
        {
            Matrix = new Utils.Core.Matrix4x4();
            Material = null;
            // The matrix is reset after it is created. The texture scales are left at 0 until they
            // are set.
            Matrix.Reset();
        }

        public Context Clone()
        {
            return new Context()
            {
                Material = Material,
                TextureScaleX = TextureScaleX,
                TextureScaleY = TextureScaleY,
                Matrix = Matrix.Clone()
            };
        }
    }
}
