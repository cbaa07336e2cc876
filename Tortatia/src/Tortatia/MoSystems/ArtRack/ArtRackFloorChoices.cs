/*
 * Builds the fixed catalog of floor materials that ArtRackFloor lists in its choice box. Each
 * entry is stored under the same key as its Name, with a Description for the list and a Comment
 * whose lines are split by CR LF pairs.
 */
using System.Collections.Generic;

namespace Tortatia.MoSystems.ArtRack
{
    public class ArtRackFloorChoices
    {
        /// <summary>
        /// Shared instance read by ArtRackFloor.UpdateChoices; the static initializer builds it
        /// once, before its first use.
        /// </summary>
        public static readonly ArtRackFloorChoices Instance = new ArtRackFloorChoices();

        public Dictionary<string, ArtRackFloorChoice> Choices = new Dictionary<string, ArtRackFloorChoice>();

        public ArtRackFloorChoices()
        {
            Choices["ADJFL"] = new ArtRackFloorChoice("ADJFL");
            Choices["ADJFL"].Description = "Plywood 5/8\"";
            Choices["ADJFL"].Comment = "WOOD\r\nFLOOR\r\n5/8\"";

            Choices["ADJFLFR"] = new ArtRackFloorChoice("ADJFLFR");
            Choices["ADJFLFR"].Description = "Fire Retardant Plywood 5/8\"";
            Choices["ADJFLFR"].Comment = "FIRE\r\nRETARDANT\r\nWOOD\r\nFLOOR\r\n5/8\"";

            Choices["ADJFLT"] = new ArtRackFloorChoice("ADJFLT");
            Choices["ADJFLT"].Description = "Plywood 3/4\"";
            Choices["ADJFLT"].Comment = "WOOD\r\nFLOOR\r\n3/4\"";

            Choices["ADJFLTFR"] = new ArtRackFloorChoice("ADJFLTFR");
            Choices["ADJFLTFR"].Description = "Fire Retardant Plywood 3/4\"";
            Choices["ADJFLTFR"].Comment = "FIRE\r\nRETARDANT\r\nWOOD\r\nFLOOR\r\n3/4\"";

            Choices["ADJFLMT"] = new ArtRackFloorChoice("ADJFLMT");
            Choices["ADJFLMT"].Description = "Medite Floor 3/4\"";
            Choices["ADJFLMT"].Comment = "MEDITE\r\nFLOOR\r\n3/4\"";

            // The No Holes entries reuse the Comment of their holed counterparts, so only
            // Description tells them apart; no entry sets Depth, which stays 0.
            Choices["ADJFLN"] = new ArtRackFloorChoice("ADJFLN");
            Choices["ADJFLN"].Description = "Plywood 5/8\", No Holes";
            Choices["ADJFLN"].Comment = "WOOD\r\nFLOOR\r\n5/8\"";

            Choices["ADJFLTN"] = new ArtRackFloorChoice("ADJFLTN");
            Choices["ADJFLTN"].Description = "Plywood 3/4\", No Holes";
            Choices["ADJFLTN"].Comment = "WOOD\r\nFLOOR\r\n3/4\"";
        }
    }
}
