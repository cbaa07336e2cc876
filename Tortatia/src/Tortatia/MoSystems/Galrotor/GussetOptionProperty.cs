/*
 * Exposes a GussetOption's Height field as a selectable property, with display labels for each of
 * its four height values.
 */
namespace Tortatia.MoSystems.Galrotor;

using Utils.Data;

public class GussetOptionProperty
{
   public GussetOption GussetOption;
   public FieldProperty<GussetOption.HeightEnum> Height;

   public GussetOptionProperty(GussetOption gussetOption)
   {
      this.GussetOption = gussetOption;
      // Binds by the member name "Height", so that name must match the GussetOption member.
      this.Height = FieldProperty<GussetOption.HeightEnum>.Create(gussetOption, "Height");
      this.Height.Add(GussetOption.HeightEnum.Normal, "Default");
      this.Height.Add(GussetOption.HeightEnum.None, "None");
      this.Height.Add(GussetOption.HeightEnum.Small, "Small (32\")");
      this.Height.Add(GussetOption.HeightEnum.Large, "Large (48\")");
   }
}
