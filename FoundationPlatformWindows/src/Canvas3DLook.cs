using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Utils.Windows;
using dd = devDept;
using Color = System.Drawing.Color;

namespace Foundation.Platform.Windows
{
    /// <summary>
    /// Bridges Canvas3D's engine-independent look properties to Eyeshot: maps them onto the model and materials.
    /// </summary>
    internal static class Canvas3DLook
    {
        /// <summary>
        /// A simplified metallic reflection response: a specular highlight level and a reflected-environment strength.
        /// </summary>
        private readonly struct Finish
        {
            public readonly Color Specular;
            public readonly float Shininess;
            public readonly float Environment;

            public Finish(int specular, float shininess, float environment)
            {
                // The same value goes into all three channels, so the highlight is always a
                // neutral grey; 70 gives (70, 70, 70).
                Specular = Color.FromArgb(specular, specular, specular);
                Shininess = shininess;
                Environment = environment;
            }
        }

        // Two metallic finishes. Painted steel is markedly shinier and more reflective than dull brushed metal.
        private static readonly Finish Satin = new Finish(70, 0.30f, 0.04f);
        /// <summary>
        /// Painted steel is chosen only for steel without an image; textured steel falls back to
        /// Satin so the texture is not washed out by a strong highlight.
        /// </summary>
        private static readonly Finish PaintedSteel = new Finish(125, 0.55f, 0.07f);

        /// <summary>
        /// The catalogue-finish look for the chosen finish, or none for the material's own settings.
        /// </summary>
        private static Finish? GetFinish(Canvas3DMaterialFinish finish, bool hasImage)
        {
            switch (finish)
            {
                case Canvas3DMaterialFinish.None:
                    return null;

                case Canvas3DMaterialFinish.Steel:
                    // The cast to Finish? gives both branches of the conditional one type.
                    return hasImage ? Satin : (Finish?)PaintedSteel;

                // Any finish other than None and Steel gets Satin.
                default:
                    return Satin;
            }
        }

        /// <summary>
        /// Applies a catalogue finish to a specific model's material, which overrides the model's default material.
        /// </summary>
        public static void ApplyFinish(dd.Eyeshot.Material material, Canvas3DMaterialFinish finish, bool environmentReflections, bool hasImage)
        {
            Finish? look = GetFinish(finish, hasImage);

            if (!look.HasValue)
            {
                // With no catalogue finish, only the specular colour is cleared to black;
                // shininess and environment keep whatever the material already had.
                material.Specular = Color.Black;
                return;
            }

            material.Specular = look.Value.Specular;
            material.Shininess = look.Value.Shininess;
            // With reflections off, the environment strength is zero even when a finish is chosen,
            // so the finish gives only the specular highlight.
            material.Environment = environmentReflections ? look.Value.Environment : 0;
        }

        /// <summary>
        /// The model's main lights, in their order from the key light to the fill light.
        /// </summary>
        private static dd.Eyeshot.LightSettings[] GetLights(dd.Eyeshot.Control.Design model)
        {
            // The order is relied on by index: Capture, ApplyLighting and StudioLights all treat
            // index 0 as the key light and expect exactly four entries.
            return new[] { model.Light1, model.Light2, model.Light3, model.Light4 };
        }

        /// <summary>
        /// A copy of the lighting and default material, so the app can put them back after using a different preset.
        /// </summary>
        public class Snapshot
        {
            /// <summary>
            /// Field values are kept as read, so a look can be undone later without reading back
            /// values that a look has already changed.
            /// </summary>
            public Color DefaultSpecular;
            public float DefaultShininess;
            public float DefaultEnvironment;
            public Color AmbientLight;
            public bool EnvironmentMapping;
            public bool AmbientOcclusion;
            public LightState[] Lights;
        }

        public class LightState
        {
            public dd.Geometry.Vector3D Direction;
            public Color Color;
            public Color Specular;
            public bool Stationary;
            public bool Active;
            public bool YieldShadow;
            public dd.Graphics.lightType Type;
        }

        /// <summary>
        /// Captures the lighting and default material exactly as the app left them, before a look overwrites them.
        /// </summary>
        public static Snapshot Capture(dd.Eyeshot.Control.Design model)
        {
            dd.Eyeshot.LightSettings[] lights = GetLights(model);
            LightState[] captured = new LightState[lights.Length];

            for (int i = 0; i < lights.Length; i++)
            {
                // The direction is copied into a new vector, so later changes made through the
                // light do not alter the snapshot; a null direction stays null.
                captured[i] = new LightState
                {
                    Direction = lights[i].Direction == null ? null : new dd.Geometry.Vector3D(lights[i].Direction.X, lights[i].Direction.Y, lights[i].Direction.Z),
                    Color = lights[i].Color,
                    Specular = lights[i].Specular,
                    Stationary = lights[i].Stationary,
                    Active = lights[i].Active,
                    YieldShadow = lights[i].YieldShadow,
                    Type = lights[i].Type
                };
            }

            return new Snapshot()
            {
                DefaultSpecular = model.DefaultMaterial.Specular,
                DefaultShininess = model.DefaultMaterial.Shininess,
                DefaultEnvironment = model.DefaultMaterial.Environment,
                AmbientLight = model.AmbientLight,
                EnvironmentMapping = model.Rendered.EnvironmentMapping,
                AmbientOcclusion = model.EnableAmbientOcclusion,
                Lights = captured
            };
        }

        /// <summary>
        /// Applies a catalogue finish to the default material, which every model without its own material uses.
        /// </summary>
        public static void ApplyDefaultMaterial(dd.Eyeshot.Control.Design model, Snapshot original, Canvas3DMaterialFinish finish, bool environmentReflections)
        {
            // The default material has no image of its own, so steel always resolves to Painted
            // Steel here.
            Finish? look = GetFinish(finish, false);

            if (!look.HasValue)
            {
                // No finish restores the captured default material in full, unlike ApplyFinish,
                // which only clears the specular colour.
                model.DefaultMaterial.Specular = original.DefaultSpecular;
                model.DefaultMaterial.Shininess = original.DefaultShininess;
                model.DefaultMaterial.Environment = original.DefaultEnvironment;
            }
            else
            {
                model.DefaultMaterial.Specular = look.Value.Specular;
                model.DefaultMaterial.Shininess = look.Value.Shininess;
                model.DefaultMaterial.Environment = environmentReflections ? look.Value.Environment : 0;
            }

            // The studio environment map is used only when reflections are on and a finish is
            // active.
            bool studio = environmentReflections && look.HasValue;

            // An image-less model reflects whatever environment map is current, so the studio environment is used
            // whenever environment reflection is on.
            if (studio && model.Rendered.EnvironmentMappingImage != StudioEnvironment.Value)
            {
                // The image is assigned only when it differs, so the user interface elements are
                // not recompiled on every call.
                model.Rendered.EnvironmentMappingImage = StudioEnvironment.Value;

                // Compiling needs a window handle; before the handle exists this step is skipped.
                if (model.IsHandleCreated)
                    model.CompileUserInterfaceElements();
            }

            // When studio mapping is off, the flag goes back to the captured setting rather than
            // to false, so mapping the app had enabled stays on.
            model.Rendered.EnvironmentMapping = studio || original.EnvironmentMapping;
        }

        /// <summary>
        /// The studio environment: a light sky gradient above a grey floor gradient, with two white light panels.
        /// </summary>
        private static Bitmap CreateStudioEnvironment()
        {
            // The bitmap is 2:1 with the horizon at row 128; it is created once through the Lazy
            // field and shared, so it is never disposed here.
            Bitmap bitmap = new Bitmap(512, 256);

            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                Rectangle upper = new Rectangle(0, 0, 512, 128);
                Rectangle lower = new Rectangle(0, 128, 512, 128);

                using (LinearGradientBrush sky = new LinearGradientBrush(upper,
                    Color.FromArgb(250, 250, 252), Color.FromArgb(200, 205, 212), LinearGradientMode.Vertical))
                    graphics.FillRectangle(sky, upper);

                using (LinearGradientBrush floor = new LinearGradientBrush(lower,
                    Color.FromArgb(190, 190, 192), Color.FromArgb(150, 150, 152), LinearGradientMode.Vertical))
                    graphics.FillRectangle(floor, lower);

                using (SolidBrush light = new SolidBrush(Color.White))
                {
                    // The panels lie in the upper sky half, so reflections show two bright
                    // highlights above the horizon.
                    graphics.FillRectangle(light, 76.8f, 30.72f, 92.16f, 40.96f);
                    graphics.FillRectangle(light, 317.44f, 46.08f, 61.44f, 30.72f);
                }
            }

            return bitmap;
        }

        /// <summary>
        /// The four studio light colours, from the bright key light down to the dimmest fill.
        /// </summary>
        private static readonly Color[] StudioLights = new[]
        {
            Color.FromArgb(226, 223, 216),
            Color.FromArgb(124, 126, 130),
            Color.FromArgb(095, 095, 095),
            Color.FromArgb(070, 070, 070)
        };

        /// <summary>
        /// Lazy creates the bitmap on first use only, and the same instance is then compared by
        /// reference in ApplyDefaultMaterial.
        /// </summary>
        private static readonly Lazy<Bitmap> StudioEnvironment = new Lazy<Bitmap>(CreateStudioEnvironment);

        /// <summary>
        /// Applies a multiplier to a colour, used to drop the brightness of the active light preset.
        /// </summary>
        private static Color Scale(Color color, double scale)
        {
            // Each channel is rounded and capped at 255; with intensity 150, a channel of 226
            // becomes 339 and is capped to 255. Alpha is left unchanged.
            int Channel(int value) => (int)Math.Min(255, Math.Round(value * scale));

            return Color.FromArgb(color.A, Channel(color.R), Channel(color.G), Channel(color.B));
        }

        /// <summary>
        /// Applies a lighting preset: studio lights, or the model's own lights, at a brightness.
        /// </summary>
        public static void ApplyLighting(dd.Eyeshot.Control.Design model, Snapshot original, Canvas3DLighting lighting, int intensity)
        {
            dd.Eyeshot.LightSettings[] lights = GetLights(model);

            // The brightness multiplies the colours; at 100 they are exactly as the app left them.
            double scale = Math.Max(0, intensity) / 100.0;

            for (int i = 0; i < lights.Length; i++)
            {
                // Relies on the snapshot holding at least as many lights as GetLights returns, and
                // on being taken before any lighting was applied.
                LightState state = original.Lights[i];

                // Restore the light as the app left it.
                if (state.Direction != null)
                    lights[i].Direction = state.Direction;

                // Every call restores these from the snapshot first, so switching presets never
                // builds on a previous preset's changes.
                lights[i].Stationary = state.Stationary;
                lights[i].Type = state.Type;
                lights[i].Active = state.Active;

                if (lighting == Canvas3DLighting.Model)
                {
                    lights[i].Color = Scale(state.Color, scale);
                    lights[i].Specular = state.Specular;
                    lights[i].YieldShadow = state.YieldShadow;
                }
                else
                {
                    // Studio: only the key light casts shadows and gives specular highlights; the others are dimmer fills.
                    lights[i].Color = Scale(StudioLights[i], scale);
                    // Fill lights get a black specular so only the key light makes highlights.
                    lights[i].Specular = i == 0 ? Color.White : Color.Black;
                    lights[i].YieldShadow = i == 0;
                }
            }

            // Ambient light is always restored as captured; brightness does not scale it.
            model.AmbientLight = original.AmbientLight;
        }

        /// <summary>
        /// The background: a soft grey studio gradient, or the default blue-to-white gradient.
        /// </summary>
        public static void ApplyBackground(dd.Eyeshot.Control.Design model, bool studio)
        {
            // Only the first viewport's background is set.
            dd.Eyeshot.Control.BackgroundSettings background = model.Viewports[0].Background;
            background.StyleMode = dd.Graphics.backgroundStyleType.LinearGradient;

            if (studio)
            {
                background.TopColor = Color.FromArgb(196, 202, 210);
                background.IntermediateColor = Color.FromArgb(226, 229, 233);
                background.BottomColor = Color.FromArgb(246, 246, 247);
            }
            else
            {
                background.TopColor = Color.CornflowerBlue;
                background.IntermediateColor = Color.LightBlue;
                background.BottomColor = Color.White;
            }
        }

        /// <summary>
        /// Reads the model's shadow quality and returns the corresponding engine-independent value.
        /// </summary>
        public static Canvas3DShadowQuality GetShadowQuality(dd.Graphics.realisticShadowQualityType quality)
        {
            switch (quality)
            {
                // Low maps to Off and back again, so the two mappings round-trip for Off, Medium
                // and High.
                case dd.Graphics.realisticShadowQualityType.Low: return Canvas3DShadowQuality.Off;
                case dd.Graphics.realisticShadowQualityType.High: return Canvas3DShadowQuality.High;
                // Any other engine quality reads as Medium.
                default: return Canvas3DShadowQuality.Medium;
            }
        }

        /// <summary>
        /// Maps an engine-independent shadow quality value to its Eyeshot quality type.
        /// </summary>
        public static dd.Graphics.realisticShadowQualityType GetShadowQuality(Canvas3DShadowQuality quality)
        {
            switch (quality)
            {
                case Canvas3DShadowQuality.Off: return dd.Graphics.realisticShadowQualityType.Low;
                case Canvas3DShadowQuality.High: return dd.Graphics.realisticShadowQualityType.High;
                default: return dd.Graphics.realisticShadowQualityType.Medium;
            }
        }
    }
}
