using MoDesigner.Plugin.Common.SprinklerSystem.Property;
using Tortatia.Config.ClientProfile;
using Tortatia.Config.ClientProfile.Json;
using Tortatia.MoAssistant.Interactive;
using Tortatia.MoDesigner.Core.DesignItems.Panels;
using Tortatia.MoDesigner.Core.MoDrawItems;
using Tortatia.MoDesigner.Core.MoDrawItems.Presenters;
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoDraw.Core.CalculationHandlers.Base;
using Tortatia.MoDraw.Core.Interfaces;
using Tortatia.MoDraw.Core.Services.Shelving;
using Tortatia.MoDraw.Core.Services.Shelving.Shelf;
using Tortatia.MoDraw.Core.Services.Shelving.Shelf.MetalDeck;
using Tortatia.MoMoney;
using Tortatia.MoMoney.ConfiguratorProducts;
using Tortatia.MoPacks.BAHS;
using Tortatia.MoParts;
using Tortatia.MoSystems;
using Tortatia.MoSystems.ApplicationProgram;
using Tortatia.Products.Interface;
using Tortatia.Products.Products;
using MoDraw;
using MoDraw.Core.Dialog.SprinklerOption;
using Serilog;
using System;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Shared slat-wall editing state: the accessory armed for placing, the selected placement, and
    /// the slot under the pointer. Instance is the single shared copy.
    /// </summary>
    public class SlatWallEditor
    {
        public event Action SelectionChanged;
        public static readonly SlatWallEditor Instance = new SlatWallEditor();

        private SlatWallAccessory armed;
        /// <summary>
        /// Changing the armed accessory clears the hover, because the anchor shown was computed for
        /// the previous accessory.
        /// </summary>
        public SlatWallAccessory Armed
        {
            get => armed;
            set
            {
                armed = value;
                ClearHover();
            }
        }

        public SlatWallAccessoryPlacement Selected { get; private set; }
        public FrontRearPanel SelectedPanel { get; private set; }
        public FrontRearPanel HoveredPanel { get; private set; }
        public SlatWallSlotRef HoveredAnchor { get; private set; }
        public bool HasSelection => Selected != null && SelectedPanel != null;

        public void Select(FrontRearPanel panel, SlatWallAccessoryPlacement placement)
        {
            SelectedPanel = panel;
            Selected = placement;
            SelectionChanged?.Invoke();
        }

        public void UnSelect()
        {
            SelectedPanel = null;
            Selected = null;
            SelectionChanged?.Invoke();
        }

        /// <summary>
        /// Clears the selection only when it refers to the given placement, e.g. after that
        /// placement was removed.
        /// </summary>
        public void Forget(SlatWallAccessoryPlacement placement)
        {
            if (Selected == placement)
            {
                UnSelect();
            }
        }

        public bool IsSelected(SlatWallAccessoryPlacement placement)
        {
            return placement != null && Selected == placement;
        }

        /// <summary>
        /// Returns true only when the hovered panel or anchor position changed, so callers can skip
        /// repainting. A null anchor also clears the hovered panel.
        /// </summary>
        public bool Hover(FrontRearPanel panel, SlatWallSlotRef anchor)
        {
            if (anchor == null)
            {
                panel = null;
            }

            // Anchors are compared by row and index, not by reference, because each lookup creates
            // a new slot ref.
            var changed = HoveredPanel != panel
                          || HoveredAnchor?.Row != anchor?.Row
                          || HoveredAnchor?.Index != anchor?.Index;
            HoveredPanel = panel;
            HoveredAnchor = anchor;
            return changed;
        }

        public void ClearHover()
        {
            HoveredPanel = null;
            HoveredAnchor = null;
        }

        public SlatWallSlotRef GetHoveredAnchor(FrontRearPanel panel)
        {
            return panel != null && HoveredPanel == panel ? HoveredAnchor : null;
        }
    }
}
