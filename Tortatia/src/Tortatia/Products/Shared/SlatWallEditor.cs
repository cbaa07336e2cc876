/*
 * Holds the slat-wall editing state shared through the single static Instance: the accessory armed
 * for placing, the selected placement with its panel, and the hovered anchor with its panel.
 * Selection changes raise SelectionChanged, while hover changes are reported only through Hover's
 * return value. Assigning Armed also clears the hover.
 */
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.MoSystems;
using MoDraw;
using Serilog;
using System;

namespace Tortatia.Products.Shared
{
    public class SlatWallEditor
    {
        public event Action SelectionChanged;
        public static readonly SlatWallEditor Instance = new SlatWallEditor();

        private SlatWallAccessory armed;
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
        /// Clears the selection only if the given placement is the one currently selected.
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
        /// A null anchor forces the panel to null, so hover is either fully set or fully cleared.
        /// Anchors are compared by row and index, not by reference, so a new ref to the same slot
        /// reports no change.
        /// </summary>
        public bool Hover(FrontRearPanel panel, SlatWallSlotRef anchor)
        {
            if (anchor == null)
            {
                panel = null;
            }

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

        /// <summary>
        /// Returns the anchor only when asked about the panel that is currently hovered.
        /// </summary>
        public SlatWallSlotRef GetHoveredAnchor(FrontRearPanel panel)
        {
            return panel != null && HoveredPanel == panel ? HoveredAnchor : null;
        }
    }
}
