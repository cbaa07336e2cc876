/*
 * Marks the shelf as a base shelf, which also raises its side height by 3, turns off the
 * reference-shelf option and takes its depth from the section's base shelf depth.
 */
namespace Tortatia.MoSystems.Galrotor;

using Tortatia.Products.Shared;

public class GalrotorBaseShelf : GalrotorShelf
{
   public override bool HasReferenceShelfOption()
   {
      return false;
   }

   public override bool IsBaseShelf()
   {
      return true;
   }

   protected override float GetShelfDepth(Section Section)
   {
      return Section.GetBaseShelfDepth();
   }
}
