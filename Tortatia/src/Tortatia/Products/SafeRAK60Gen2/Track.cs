/*
 * Builds the festoon track for a SafeRAK60Gen2 as a flat list of child products, then prices and
 * draws it by delegating to each child. Configure clears the list and refills it in a fixed order:
 * fixed saddle, mobile saddles, saddle ender, track sections and joints, then ceiling hangers. The
 * hangers must come last, because they read the joints and TrackTotalLength that ConfigureTrack
 * sets. Create assigns SafeRAK before configuring, since every step reads it.
 */
using Foundation.Drawing;
using MoDraw;
using System;
using System.Collections.Generic;
using System.Linq;
using Tortatia.Products.SafeRAK;
using FestoonSaddleFixe = Tortatia.Products.SafeRAK2.FestoonSaddleFixe;
using FestoonSaddleMobile = Tortatia.Products.SafeRAK2.FestoonSaddleMobile;

namespace Tortatia.Products.SafeRAK60Gen2
{
    public class Track : Product
    {
        public SafeRAK60Gen2 SafeRAK { get; set; }
        /// <summary>
        /// Stored in feet, rounded up to a multiple of 10. It stays 0 until ConfigureTrack runs.
        /// </summary>
        protected double TrackTotalLength = 0.0;

        /// <summary>
        /// Rod length spans from the track elevation up to the ceiling. For example, with DimF 84
        /// and a ceiling of 180, TrackZ is 120 and the rod is 60.
        /// </summary>
        protected double HangingRodHeight { get { return SafeRAK.CeilingHeight - TrackZ; } }
        protected double TrackZ { get { return (SafeRAK.DimF() + 36); } }

        public List<Product> Products = new List<Product>();

        public override void Calculate(Quote quote)
        {
            foreach (var product in Products)
            {
                product.Calculate(quote);
            }
        }

        public override void Configure()
        {
            Products.Clear();

            ConfigureSaddleFixe();
            ConfigureSaddleMobile();
            ConfigureSaddleEnder();
            ConfigureTrack();
            ConfigureHangingKit();
        }

        public static Track Create(SafeRAK60Gen2 safeRak)
        {
            var track = new Track() { SafeRAK = safeRak };
            track.Configure();

            return track;
        }

        public override void DrawFront(IDrawer drawer)
        {
            foreach(var product in Products)
            {
                // Save and Restore around each child keep the per-child translations from adding
                // up.
                drawer.Save();

                drawer.Translate(product.Location.X, product.Location.Z);
                product.DrawFront(drawer);

                drawer.Restore();
            }
        }

        private void ConfigureHangingKit()
        {
            // Places one hanger 24 from the start, one 12 before each joint and one 24 before the
            // end. TrackTotalLength * 12 turns feet back into the width units.
            Products.Add(new FestoonCeilingHanger() { Location = new Point(24, 0, TrackZ), Height = HangingRodHeight });

            // ToList snapshots the joints first, because adding to Products while enumerating it
            // would throw.
            var jointHangers = Products.OfType<FestoonTrackJoint>().ToList();
            foreach(var jointHanger in jointHangers)
            {
                Products.Add(new FestoonCeilingHanger() { Location = new Point(jointHanger.Location.X - 12, jointHanger.Location.Y, jointHanger.Location.Z), Height = HangingRodHeight });
            }

            Products.Add(new FestoonCeilingHanger() { Location = new Point(TrackTotalLength * 12 - 24, 0, TrackZ), Height = HangingRodHeight });
        }

        private void ConfigureSaddleEnder()
        {
            Products.Add(new FestoonSaddleEnder());
        }

        private void ConfigureSaddleFixe()
        {
            Products.Add(new FestoonSaddleFixe() { Location = new Point(4, 0, TrackZ) });
        }

        private void ConfigureSaddleMobile()
        {
            double TotalAisleWidth = this.SafeRAK.GetTotalAisleWidth();

            double offset = 6;
            double currentX = offset;

            // Walks the rows left to right. currentX accumulates aisle and carriage widths, and
            // offset marks where the previous carriage's saddle span ended.
            foreach (var row in SafeRAK.Rows)
            {
                if (row is Aisle) currentX += (row as Aisle).AisleWidth;

                if (!(row is MobileCarriage)) continue;

                MobileCarriage mobileCarriage = (row as MobileCarriage);
                double totalWidth = mobileCarriage.GetWidth() + TotalAisleWidth + 24; // 24 being 12 for each swapped side

                    double leftPoint = currentX + mobileCarriage.GetLeftDistance() - 6; //6 being, offset (6) - w (12)/2
                double currentLength = leftPoint - offset;

                    // One saddle per 48 of total width, rounded up. For example, a width of 96
                    // with a total aisle width of 156 gives 96 + 156 + 24 = 276, and 276/48 =
                    // 5.75, so 6 saddles. They are spread evenly: a span of 70 gives a spacing of
                    // 70/7 = 10.
                    int saddlesQuantity = (int)Math.Ceiling(totalWidth / 48);

                double protectionSpace = currentLength / (saddlesQuantity + 1);

                for (int iterationIndex = 0; iterationIndex < saddlesQuantity; iterationIndex++)
                {
                    Products.Add(new FestoonSaddleMobile()
                    {
                        Carriage = mobileCarriage,
                        Location = new Point(offset + (iterationIndex + 1) * protectionSpace, 0, TrackZ)
                    });
                }

                // The next carriage's saddles start where this span ended.
                offset = leftPoint;

                currentX += mobileCarriage.GetWidth();


            }
        }

        private void ConfigureTrack()
        {
            var totalWidth = SafeRAK.GetWidth() / 12; // Foot

            // For example, a width of 250 gives 20.83 ft, which rounds up to 30 ft. That makes 3
            // sections at 0, 120 and 240 and 2 joints at 120 and 240, since 10 ft equals 120. A
            // width of 0 gives no sections, and the joint loop does not run.
            this.TrackTotalLength = Math.Ceiling(totalWidth / 10.0) * 10;

            int trackSize = (int)(TrackTotalLength / 10);
            int jointSize = trackSize - 1;

            for (int index = 0; index < trackSize; index++)
                Products.Add(new FestoonTrack() { Location = new Point(index * 120, 0, TrackZ) });

            for(int index = 0; index < jointSize; index++)
                Products.Add(new FestoonTrackJoint() { Location = new Point((index + 1) * 120, 0, TrackZ) });
        }
    }

}
