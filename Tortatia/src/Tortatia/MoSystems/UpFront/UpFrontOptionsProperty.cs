/*
 * Exposes each field of an UpFrontOptions as a bindable property with its allowed choices: only
 * CabinetStyle for shelving, and 12, 13 or 15 for depth.
 */
using Utils.Data;

namespace Tortatia.MoSystems.UpFront
{
  public class UpFrontOptionsProperty
  {
    public Property<float> DepthProperty;

    public Property<bool> ExistsProperty;

    public Property<UpFrontOptions.ShelvingEnum> ShelvingProperty;

    public UpFrontOptions UpFrontOptions;

    public UpFrontOptionsProperty(UpFrontOptions upFrontOptions)
    {
      UpFrontOptions = upFrontOptions;

      // These strings name fields of UpFrontOptions, so renaming a field there means changing its
      // string here.
      ExistsProperty = FieldProperty<bool>.Create(upFrontOptions, "Exists");
      ShelvingProperty = FieldProperty<UpFrontOptions.ShelvingEnum>.Create(upFrontOptions, "Shelving");

      ShelvingProperty.Add(UpFrontOptions.ShelvingEnum.CabinetStyle, UpFrontOptions.ShelvingEnum.CabinetStyle.ToString());

      DepthProperty = FieldProperty<float>.Create(upFrontOptions, "Depth");

      DepthProperty.Add(12, "12\"");
      DepthProperty.Add(13, "13\"");
      DepthProperty.Add(15, "15\"");
    }
  }
}
