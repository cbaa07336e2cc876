/*
 * Supplies the Windows, Eyeshot-based implementations behind IFactory, covering the 3D canvas
 * control, reports, AutoCAD output and DWG and STEP loading. The constructor prepares the graphics
 * engine before anything else uses it. The loaders hide any failure and return null. SaveAutodesk
 * draws into a new DesignDocument through EyeshotGraphics3D and writes it out as a DWG 2000 file.
 */
using System.IO;
using System.Windows.Forms;
using Foundation.Drawing3D;
using Foundation.Drawing;
using Foundation.Platform.Windows.Reporting;
using devDept.Eyeshot.Translators;

namespace Foundation.Platform.Windows
{
    public class Factory : IFactory
    {
        public Factory()
        {
            // A shader cache clear asked for in the 3D settings happens here, at the start, before
            // any canvas makes the graphics engine read the cache.
            Canvas3D.ClearD3DSCacheIfPending();
            // Runs after the cache step. The unlock itself is skipped when 3D is disabled.
            EyeshotHelper.Unlock();
        }

        public IAutocadOutput CreateAutocadOutput()
        {
            return new AutocadOutput();
        }

        public IAutodeskReader CreateAutodeskReader()
        {
            return new AutodeskReader();
        }

        public Control CreateControl3D()
        {
            return new Canvas3D();
        }

        public IReport CreateReport()
        {
            return new Report();
        }

        public string GenerateSource2DFromAutocad(string filename)
        {
            return AutodeskGenerator.GenerateSource(filename);
        }

        public string GenerateSource3DFromAutocad(string filename)
        {
            return AutodeskGenerator.GenerateSource3D(filename);
        }

        /// <summary>
        /// Any exception while reading the stream becomes a null result, so callers must check for
        /// null.
        /// </summary>
        public IDrawable2D LoadDWG(Stream stream)
        {
            try
            {
                return new AutodeskDrawable2D(stream);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public IDrawable3D LoadSTEP(Stream stream)
        {
            try
            {
                return new STEPDrawable3D(stream);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public void OnExit(object sender, System.EventArgs args)
        {
        }

        /// <summary>
        /// SetModel has to come before drawAction because DrawImage writes materials into the
        /// model. Finish then moves the collected entities, layers, materials and blocks into the
        /// model before it is written.
        /// </summary>
        public void SaveAutodesk(string filename, System.Action<IDrawer3D> drawAction)
        {
            var model = new devDept.Eyeshot.DesignDocument();
            var drawer = new EyeshotGraphics3D();
            drawer.SetModel(model);
            drawAction(drawer);
            drawer.Finish();

            new WriteAutodesk(new WriteAutodeskParams(model) { Version = autodeskVersionType.Dwg2000 }, filename).DoWork();
        }
    }
}
