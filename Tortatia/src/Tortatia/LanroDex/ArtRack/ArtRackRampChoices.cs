/*
 * The fixed ramp catalog, held as a shared singleton keyed by choice name. ArtRackRamp reads it to
 * fill its choice list and to look up the depth and paintability of the selected name.
 */
using System.Collections.Generic;

namespace Tortatia.MoSystems.ArtRack {

    public class ArtRackRampChoices {

        public static readonly ArtRackRampChoices Instance = new ArtRackRampChoices();

        public Dictionary<string, ArtRackRampChoice> Choices = new Dictionary<string, ArtRackRampChoice>();

        public ArtRackRampChoices() {
            // Each key must equal the entry's Name, because the selected Choice value, taken from
            // Name, is used as the lookup key.
            Choices["RAMP"] = new ArtRackRampChoice("RAMP");
            Choices["RAMP"].Description = "Steel Ramp 8\"";
            Choices["RAMP"].Comment = "RAMP 8\"";
            Choices["RAMP"].Depth = 8;
            Choices["RAMP"].Paintable = true;

            Choices["RAMPINOX"] = new ArtRackRampChoice("RAMPINOX");
            Choices["RAMPINOX"].Description = "Stainless Steel Ramp";
            Choices["RAMPINOX"].Comment = "STAINLESS STEEL\r\nRAMP 8\"";
            Choices["RAMPINOX"].Depth = 8;
            Choices["RAMPINOX"].Paintable = true;

            // The ADA entries are 19 deep and not paintable, and their names contain ADA, which
            // ArtRackRamp uses to pick tape sizing.
            Choices["RAMPADA"] = new ArtRackRampChoice("RAMPADA");
            Choices["RAMPADA"].Description = "Steel Ramp 19\"";
            Choices["RAMPADA"].Comment = "Americans with Disabilities Act\r\n(ADA) Compliant\r\nRAMP 19\"";
            Choices["RAMPADA"].Depth = 19;
            Choices["RAMPADA"].Paintable = false;

            Choices["RAMPADAI"] = new ArtRackRampChoice("RAMPADAI");
            Choices["RAMPADAI"].Description = "Stainless Steel Ramp";
            Choices["RAMPADAI"].Comment = "STAINLESS STEEL\r\nAmericans with Disabilities Act\r\n(ADA) Compliant\r\nRAMP 19\"";
            Choices["RAMPADAI"].Depth = 19;
            Choices["RAMPADAI"].Paintable = false;
        }

        public ArtRackRampChoice GetChoice(string choice) {
            // Throws KeyNotFoundException for any name that is not in the catalog.
            return Choices[choice];
        }

    }
}
