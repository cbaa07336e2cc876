/*
 * Wraps a section's editable settings in CustomOptionProperty objects that the general page binds
 * its controls to. The constructor reads each property's starting value from the section or its
 * carriage. Some properties get the choices the carriage's system allows. The side door properties
 * are linked to the main doors property.
 */
using Utils.Data;

namespace Tortatia.Products.Shared
{
    public class SectionProperty
    {
        /// <summary>
        /// Main door option; the left and right door options below are given it as parent.
        /// </summary>
        public CustomOptionProperty<bool> CabinetDoors;
        public CustomOptionProperty<bool> LeftCabinetDoors;
        public CustomOptionProperty<bool> RightCabinetDoors;
        public CustomOptionProperty<CanopyTop.TypeEnum> CanopyTopType;
        public CustomOptionProperty<bool> CloseBack;

        public CustomOptionProperty<bool> FullBack;
        public CustomOptionProperty<KickStripOption> KickStripOption;
        public Section Section;
        /// <summary>
        /// Bound to the carriage's shelf depth, not to a value on the section.
        /// </summary>
        public CustomOptionProperty<float> ShelfDepth;
        public CustomOptionProperty<ShelfSupportOption> ShelfSupportOption;
        public CustomOptionProperty<float> ShelvingHeight;
        public CustomOptionProperty<string> ShelvingOption;
        public CustomOptionProperty<string> ShelvingOptionRight;

        public SectionProperty(Section section)
        {
            Section = section;
            FullBack = new CustomOptionProperty<bool>(section.FullBack);
            CloseBack = new CustomOptionProperty<bool>(section.CloseBack);
            CabinetDoors = new CustomOptionProperty<bool>(section.CabinetDoors);
            LeftCabinetDoors = new CustomOptionProperty<bool>(section.LeftCabinetDoors);
            RightCabinetDoors = new CustomOptionProperty<bool>(section.RightCabinetDoors);
            // CabinetDoors must already exist when it is passed as parent, so it is created before
            // this step.
            LeftCabinetDoors.SetParent(CabinetDoors);
            RightCabinetDoors.SetParent(CabinetDoors);

            ShelvingOption = new CustomOptionProperty<string>(section.SectionShelvingLeft);
            ShelvingOptionRight = new CustomOptionProperty<string>(section.SectionShelvingRight);

            // Height and depth are limited through DataFactory.RangeMeasure to the values listed
            // in the system's choices. Canopy types are limited to the system's canopy choices.
            ShelvingHeight = new CustomOptionProperty<float>(section.ShelvingHeight);
            ShelvingHeight.Add(DataFactory.RangeMeasure(section.Carriage.System.GetChoices().AvailableHeights));

            ShelfDepth = new CustomOptionProperty<float>(section.Carriage.ShelfDepth);
            ShelfDepth.Add(DataFactory.RangeMeasure(section.Carriage.System.GetChoices().AvailableShelfDepths));
            
            CanopyTopType = new CustomOptionProperty<CanopyTop.TypeEnum>(section.CanopyTopType);
            CanopyTopType.Add(section.Carriage.System.GetCanopyTopChoices());

            ShelfSupportOption = new CustomOptionProperty<ShelfSupportOption>(section.ShelfSupportOption);
            KickStripOption = new CustomOptionProperty<KickStripOption>(section.KickStrip);
        }        
    }
}
