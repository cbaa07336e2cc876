using MoDraw;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.SmartSpace
{
    public class RailOnFloor : Rail
    {
        /// <summary>
        /// Physical pieces are at most 48 long; the longer rail pieces (up to 120) are staggered so
        /// their joints stay at least 6 away from physical joints.
        /// </summary>
        private const double MinSubRailLength = 12d;   // 1 foot
        private const double MaxSubRailLength = 48d;   // 4 feet (physical piece length)
        private const double MinRailLength = 12d;      // 1 foot
        private const double MaxRailLength = 120d;     // 10 feet
        private const double MinJointOffset = 6d;      // 1/2 foot between perpendicular joints

        public override void Calculate(Quote quote)
        {
            // Physical pieces of 4ft max + joint plates
            foreach (var subRailLength in GetSubRailLengths())
            {
                quote.AddProduct(1, "SSP.601.104.{0:0000_8TH}", subRailLength);
            }

            // Two joint plates are added per rail whatever its length.
            quote.AddProduct(2, "SSP.601.425.01");

            // Rails > 20 feet: the last piece has its own part number
            if (Length > MaxRailLength * 2)
            {
                var lengths = GetRailLengths();
                for (int i = 0; i < lengths.Count; i++)
                {
                    if (i == lengths.Count - 1)
                    {
                        // Last piece
                        quote.AddProduct(1, "SSP.601.457.{0:0000_8TH}", lengths[i]);
                    }
                    else
                    {
                        quote.AddProduct(1, "SSP.601.456.{0:0000_8TH}", lengths[i]);
                    }
                }

                return;
            }

            // For rails <= 20 feet - specific part numbers (max 10 feet each)
            if (Length > MaxRailLength) // LENGTH <= 20 * 12
            {
                foreach (var length in GetRailLengths())
                {
                    quote.AddProduct(1, "SSP.601.456.{0:0000_8TH}", length);
                }
            }
            else // LENGTH <= 10 * 12
            {
                quote.AddProduct(1, "SSP.601.455.{0:0000_8TH}", Length);
            }
        }

        /// <summary>
        /// Plywood labels show the staggered rail pieces rather than the 48 inch physical pieces.
        /// </summary>
        public override List<double> GetSubLengths()
        {
            return GetRailLengths();
        }

        /// <summary>
        /// Get physical sub-rail lengths (each max 4 feet) - used for plate joints and physical pieces
        /// </summary>
        private List<double> GetSubRailLengths()
        {
            return Utilities.Utility.SubLengths(Length, MinSubRailLength, MaxSubRailLength);
        }

        /// <summary>
        /// Get rail lengths (max 10 feet each), pieces can be longer than physical sub-rails
        /// </summary>
        private List<double> GetRailLengths()
        {
            // Calculate positions where sub-rail joints occur
            var subRailJointPositions = GetSubRailJointPositions();

            // Generate rail lengths respecting:
            // 1. MinSubRailLength (12") for each piece
            // 2. Offset: No joint within 6" of a sub-rail joint
            // 3. MaxRailLength (120") for each piece
            return ComputeStaggeredLengths(Length, subRailJointPositions);
        }

        /// <summary>
        /// Calculate cumulative positions where sub-rail joints occur
        /// </summary>
        private List<double> GetSubRailJointPositions()
        {
            var positions = new List<double>();
            var subLengths = GetSubRailLengths();
            double position = 0;

            // Stops one short, so the rail's far end is not counted as a joint.
            for (int i = 0; i < subLengths.Count - 1; i++)
            {
                position += subLengths[i];
                positions.Add(position);
            }

            return positions;
        }

        /// <summary>
        /// Compute rail lengths with offset rule: no joint within 6" of a sub-rail joint
        /// Rails longer than 240" are split two equal pieces at a time, shorter rails one piece at a time
        /// </summary>
        private static List<double> ComputeStaggeredLengths(double total, List<double> avoidJoints)
        {
            var result = new List<double>();
            double pos = 0; // current cumulative position
            double remaining = total;

            // Long rails take pieces in equal pairs. Example: total 300 with no joints to avoid
            // gives 120, 120, then 60 remains as the last piece.
            if (total > 240)
            {
                while (remaining > MaxRailLength)
                {
                    // Find best length <= MaxRailLength that doesn't place joints too close to avoidJoints
                    double chosenLength = MaxRailLength;

                    // Steps down 1 inch at a time from 120 until room and offset both fit; if
                    // nothing fits, the loop ends below 12 and the piece is raised back to 12.
                    for (; chosenLength >= MinSubRailLength; chosenLength -= 1.0)
                    {
                        double jointPos1 = pos + chosenLength; // joint after this piece
                        double jointPos2 = pos + 2 * chosenLength; // joint after next piece

                        // Check if we have room for the next piece
                        bool enoughRoom = remaining - 2 * chosenLength >= MinSubRailLength;

                        // Check if joints are far enough from sub-rail joints
                        bool farFromSub = avoidJoints.All(j =>
                            Math.Abs(j - jointPos1) >= MinJointOffset &&
                            Math.Abs(j - jointPos2) >= MinJointOffset);

                        if (enoughRoom && farFromSub)
                        {
                            break;
                        }
                    }

                    // Ensure minimum piece size
                    if (chosenLength < MinSubRailLength)
                    {
                        chosenLength = MinSubRailLength;
                    }

                    result.Add(chosenLength);
                    result.Add(chosenLength);

                    pos += 2 * chosenLength;
                    remaining -= 2 * chosenLength;
                }
            }
            else
            {
                while (remaining > MaxRailLength)
                {
                    double chosenLength = MaxRailLength;

                    for (; chosenLength >= MinSubRailLength; chosenLength -= 1.0)
                    {
                        double jointPos = pos + chosenLength;
                        double afterJoint = remaining - chosenLength;

                        // A remainder of exactly 0 is allowed, so the last piece can end exactly
                        // on the total.
                        bool enoughRoom = (afterJoint == 0) || (afterJoint >= MinSubRailLength);
                        bool farFromSub = avoidJoints.All(j => Math.Abs(j - jointPos) >= MinJointOffset);

                        if (enoughRoom && farFromSub)
                        {
                            break;
                        }
                    }

                    // Ensure minimum piece size
                    if (chosenLength < MinSubRailLength)
                    {
                        chosenLength = MinSubRailLength;
                    }

                    result.Add(chosenLength);
                    pos += chosenLength;
                    remaining -= chosenLength;
                }
            }

            // Whatever is left, at most 120, becomes the last piece.
            if (remaining > 0)
            {
                result.Add(remaining);
            }

            return result;
        }
    }
}
