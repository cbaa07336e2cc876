using MoDraw;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// The project's sprinkler dialog: whether there are sprinklers, the ceiling height and the
    /// sprinkler height, edited in place on the project's SprinklerInfo.
    /// </summary>
    public static class SprinklerForm
    {
        public static bool Show(SprinklerInfo sprinkler)
        {
            var form = new UIForm();
            form.SetTitle("Sprinkler");
            form.AddCheckBox(sprinkler.HasSprinkler.Option, "Value", "Sprinkler", "Sprinkler");
            form.AddMeasure(sprinkler.CeilingHeight.Option, "Value", "Sprinkler", "Ceiling Height");
            form.AddMeasure(sprinkler.SprinklerHeight.Option, "Value", "Sprinkler", "Sprinkler Height");
            return form.Open();
        }
    }
}
