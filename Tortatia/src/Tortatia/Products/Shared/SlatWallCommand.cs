/*
 * Static helpers that turn pointer positions on a slat-wall panel into slots and placed
 * accessories, and edit the collection of accessory placements. FindSlot walks every slot, row by
 * row, through GetSlotRefs and keeps the one whose vertical center is nearest within a snap
 * tolerance. FindAccessory hit-tests placements from last to first, so the most recently added one
 * wins. Add, Replace, Move and Shift each check the target slot with Find before writing. The
 * FrontRearPanel overloads subtract the panel's elevation origin and then hand off to the
 * SlatPanel overloads.
 */
using Tortatia.MoDesigner.Serializer;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.MoSystems;
using MoDraw;
using Serilog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    public class SlatWallCommand
    {
        /// <summary>
        /// Largest vertical distance between y and a slot's vertical center that FindSlot still
        /// accepts, in the same units as the slot bounds.
        /// </summary>
        private const double SnapDistance = 1.5;
        /// <summary>
        /// Horizontal tolerance added to both sides of a slot's width before the x test.
        /// </summary>
        private const double RowMargin = 1;

        /// <summary>
        /// Returns null for a null panel or when no slot is in range. Example: a slot with X=10,
        /// Width=20, Y=5, Height=2 accepts x from 9 to 31 and has its center at 6, so y=7.2
        /// (distance 1.2) matches while y=7.6 (distance 1.6) does not.
        /// </summary>
        public static SlatWallSlotRef FindSlot(SlatPanel panel, double x, double y)
        {
            if (panel == null)
            {
                return null;
            }

            var nearest = default(SlatWallSlotRef);
            var distance = double.MaxValue;
            foreach (var slot in GetSlotRefs(panel))
            {
                var bounds = slot.Slot;
                if (x < bounds.X - RowMargin || x > bounds.X + bounds.Width + RowMargin)
                {
                    continue;
                }

                var center = Math.Abs(y - (bounds.Y + bounds.Height / 2));
                // The >= test keeps the earlier slot on a tie, so the lower row and then the lower
                // index wins.
                if (center > SnapDistance || center >= distance)
                {
                    continue;
                }

                nearest = slot;
                distance = center;
            }

            return nearest;
        }

        /// <summary>
        /// Lazily flattens rows 0 to GetRowCount()-1 into refs that carry the row, the index within
        /// that row and the slot bounds.
        /// </summary>
        private static IEnumerable<SlatWallSlotRef> GetSlotRefs(SlatPanel panel)
        {
            return Enumerable.Range(0, panel.GetRowCount())
                .SelectMany(row => panel.GetSlots(row)
                    .Select((slot, index) => new SlatWallSlotRef(row, index, slot)));
        }

        public static SlatWallSlotRef GetSlot(SlatPanel panel, int row, int index)
        {
            var slot = panel?.GetSlot(row, index);
            return slot == null ? null : new SlatWallSlotRef(row, index, slot);
        }

        /// <summary>
        /// Iterates a reversed snapshot taken with ToList, so later placements are tested first.
        /// Placements with no accessory, or whose front bounds are empty, are skipped, and
        /// coordinates are cast to float for the bounds test.
        /// </summary>
        public static SlatWallAccessoryPlacement FindAccessory(SlatPanel panel, IEnumerable<SlatWallAccessoryPlacement> placements, double x, double y)
        {
            if (panel == null || placements == null)
            {
                return null;
            }

            foreach (var placement in placements.ToList().AsEnumerable().Reverse())
            {
                var accessory = placement?.GetAccessory();
                if (accessory == null)
                {
                    continue;
                }

                var bounds = accessory.GetFrontBounds(panel, placement.Row, placement.Slot);
                if (!bounds.IsEmpty && bounds.Contains((float)x, (float)y))
                {
                    return placement;
                }
            }

            return null;
        }

        /// <summary>
        /// An accessory spanning more than one row is always anchored to row 0 at the clicked
        /// index, for example row 2 index 4 becomes row 0 index 4, while a single-row accessory
        /// keeps the clicked row. Returns null when the accessory reports no slots at that
        /// position.
        /// </summary>
        public static SlatWallSlotRef GetAnchor(SlatPanel panel, SlatWallAccessory accessory, SlatWallSlotRef slot)
        {
            if (panel == null || accessory == null || slot == null)
            {
                return null;
            }

            var row = accessory.RowSpan > 1 ? 0 : slot.Row;
            if (accessory.GetSlots(panel, row, slot.Index).Count == 0)
            {
                return null;
            }

            return GetSlot(panel, row, slot.Index);
        }

        public static SlatWallAccessoryPlacement Add(GenericCollection<SlatWallAccessoryPlacement> placements, SlatWallAccessory accessory, SlatWallSlotRef slot)
        {
            if (placements == null || accessory == null || slot == null)
            {
                return null;
            }

            // Replace any accessory already placed at this slot.
            Remove(placements, Find(placements, slot));

            var placement = new SlatWallAccessoryPlacement(accessory, slot.Row, slot.Index);
            placements.Add(placement);
            return placement;
        }

        public static void Remove(GenericCollection<SlatWallAccessoryPlacement> placements, SlatWallAccessoryPlacement placement)
        {
            if (placements == null || placement == null)
            {
                return;
            }

            placements.Remove(placement);
        }

        /// <summary>
        /// Swaps in a different accessory at an existing placement, re-anchoring it through
        /// GetAnchor and carrying the old colour over. Returns null when the accessory is null or
        /// cannot anchor there, or when another placement already holds the anchor.
        /// </summary>
        public static SlatWallAccessoryPlacement Replace(SlatPanel panel, GenericCollection<SlatWallAccessoryPlacement> placements, SlatWallAccessoryPlacement placement, SlatWallAccessory accessory)
        {
            if (placements == null || placement == null)
            {
                return null;
            }

            var slot = GetSlot(panel, placement.Row, placement.Slot);
            var anchor = GetAnchor(panel, accessory, slot);
            if (anchor == null)
            {
                return null;
            }

            // Reject if another accessory already occupies the anchor slot.
            var occupied = Find(placements, anchor);
            // The placement itself may already sit on the anchor; that is allowed because it is
            // removed before the add.
            if (occupied != null && occupied != placement)
            {
                return null;
            }

            // Removing first makes sure the old placement goes even when the anchor differs from
            // its slot; Add then clears only the anchor, which is now empty.
            Remove(placements, placement);
            var result = Add(placements, accessory, anchor);
            result.Color = placement.Color;
            return result;
        }

        /// <summary>
        /// Changes row and slot in place. It does nothing when the target is occupied, even when
        /// the occupant is this same placement.
        /// </summary>
        public static void Move(GenericCollection<SlatWallAccessoryPlacement> placements, SlatWallAccessoryPlacement placement, SlatWallSlotRef slot)
        {
            if (placements == null || placement == null || slot == null)
            {
                return;
            }

            if (Find(placements, slot) != null)
            {
                return;
            }

            placement.Row = slot.Row;
            placement.Slot = slot.Index;
        }

        /// <summary>
        /// Steps delta slot indices within the same row and re-anchors. Example: row 1 slot 3 with
        /// delta +1 tries row 1 slot 4, and an accessory spanning several rows lands at row 0 slot
        /// 4. Returns true only if the placement moved.
        /// </summary>
        public static bool Shift(SlatPanel panel, GenericCollection<SlatWallAccessoryPlacement> placements, SlatWallAccessoryPlacement placement, int delta)
        {
            if (placements == null || placement == null)
            {
                return false;
            }

            var slot = GetSlot(panel, placement.Row, placement.Slot + delta);
            var anchor = slot == null ? null : GetAnchor(panel, placement.GetAccessory(), slot);
            if (anchor == null || Find(placements, anchor) != null)
            {
                return false;
            }

            Move(placements, placement, anchor);
            return true;
        }

        /// <summary>
        /// Matches on row and slot index only and returns the first match.
        /// </summary>
        public static SlatWallAccessoryPlacement Find(IEnumerable<SlatWallAccessoryPlacement> placements, SlatWallSlotRef slot)
        {
            if (placements == null || slot == null)
            {
                return null;
            }

            return placements.FirstOrDefault(placement => placement.Row == slot.Row && placement.Slot == slot.Index);
        }

        /// <summary>
        /// Converts to panel-local coordinates. Example: origin (100,50) and click (130,62) give
        /// (30,12). A null panel yields null through the SlatPanel overload.
        /// </summary>
        public static SlatWallSlotRef FindSlot(FrontRearPanel panel, float x, float y)
        {
            var slat = panel?.CreateSlatPanel();
            var originX = panel?.ElevationOrigin.X ?? 0;
            var originY = panel?.ElevationOrigin.Y ?? 0;
            return FindSlot(slat, (double)(x - originX), (double)(y - originY));
        }

        public static SlatWallAccessoryPlacement FindAccessory(FrontRearPanel panel, float x, float y)
        {
            var slat = panel?.CreateSlatPanel();
            var originX = panel?.ElevationOrigin.X ?? 0;
            var originY = panel?.ElevationOrigin.Y ?? 0;
            return FindAccessory(slat, panel?.SlatWallAccessories, x - originX, (double)(y - originY));
        }

        /// <summary>
        /// Keeps only the section's elevation panels that report a slat panel.
        /// </summary>
        public static IEnumerable<FrontRearPanel> GetPanels(Section section)
        {
            return BaseSystem.GetElevationPanels(section).Where(panel => panel.HasSlatPanel());
        }
    }
}
