/*
 * Assembles a submenu of five child commands, split by separators into three groups: creating,
 * using and deleting configurations, then configuration properties, then section properties.
 * CheckVisible asks MoDrawMain for a feature flag each time visibility is checked.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using Utils.UI;

    /// <summary>
    /// Section submenu for shelf configurations, visible only with the SHOW_SECTION feature.
    /// </summary>
    public class ObjectSectionCommand : MenuCommand
    {
        public ObjectSectionCommand()
        {
            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Section"));
            this.SetVisible(CheckVisible);

            this.Append(new ObjectSectionNewConfigurationCommand());
            this.Append(new ObjectSectionUseConfigurationCommand());
            this.Append(new ObjectSectionDeleteConfigurationCommand());
            this.AppendBarBreak();
            this.Append(new ObjectSectionConfigurationPropertiesCommand());
            this.AppendBarBreak();
            // This entry has its own visibility check on SHOW_SECTION_PROPERTIES, so it can stay
            // hidden while the submenu shows.
            this.Append(new ObjectSectionPropertiesCommand());
        }

        private static bool CheckVisible()
        {
            return MoDrawMain.Instance.HasFeature("SHOW_SECTION");
        }
    }
}
