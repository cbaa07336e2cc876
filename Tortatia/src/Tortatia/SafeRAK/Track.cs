/*
 * Builds the festoon track products for a SafeRAK and keeps them in Products, which Calculate and
 * DrawFront walk in order. Configure empties the list and then adds a fixed saddle, mobile saddles
 * for each mobile carriage, a saddle ender, the track pieces and joints, and the ceiling hangers.
 * ConfigureTrack must run before ConfigureHangingKit, because the hangers read the joints and
 * TrackTotalLength it sets. Heights come from the SafeRAK's DimF and CeilingHeight.
 */
using Foundation.Drawing;
using Tortatia.Products.SafeRAK;
using MoDraw;
using System;
using System.Collections.Generic;
using System.Linq;

using FestoonSaddleFixe = Tortatia.Products.SafeRAK2.FestoonSaddleFixe;
using FestoonSaddleMobile = Tortatia.Products.SafeRAK2.FestoonSaddleMobile;
using FestoonTrack = Tortatia.Products.SafeRAK2.FestoonTrack;
namespace Tortatia.SafeRAK
{
    public class Track : Product
    {
        /// <summary>
        /// SafeRAK width divided by 12 and rounded up to a multiple of 10; multiplying by 12
        /// converts it back to position units.
        /// </summary>
        protected double TrackTotalLength;

        public SafeRAK SafeRAK { get; set; }
        /// <summary>
        /// Length of the rod from the track up to the ceiling; DimF 60 gives TrackZ 96, and a
        /// ceiling of 120 then gives 24.
        /// </summary>
        protected double HangingRodHeight => SafeRAK.CeilingHeight - TrackZ;
        protected double TrackZ => SafeRAK.DimF() + 36d;

        public List<Product> Products = new List<Product>();

        public override void Calculate(Quote quote)
        {
            foreach (Product product in Products)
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
        /// <summary>
        /// SafeRAK is assigned before Configure because TrackZ and HangingRodHeight dereference it.
        /// </summary>
        public static Track Create(SafeRAK safeRak)
        {
            var track = new Track();
            track.SafeRAK = safeRak;
            track.Configure();
            return track;
        }
        /// <summary>
        /// The front view translates each product by its X and Z, so Z acts as the vertical and Y
        /// is not used.
        /// </summary>
        public override void DrawFront(IDrawer drawer)
        {
            foreach (Product product in Products)
            {
                drawer.Save();
                drawer.Translate(product.Location.X, product.Location.Z);
                product.DrawFront(drawer);
                drawer.Restore();
            }
        }

        /// <summary>
        /// Hangers go 24 in from the start, 12 before each joint and 24 before the end. A width of
        /// 300 gives total 30 and joints at 120 and 240, so the hangers sit at 24, 108, 228 and
        /// 336.
        /// </summary>
        private void ConfigureHangingKit()
        {
            //debut
            Products.Add(new FestoonCeilingHanger()
            {
                Location = new Point(24d, 0d, TrackZ),
                Height = HangingRodHeight,
            });

            //joint
            foreach (var joint in Products.OfType<FestoonTrackJoint>().ToList())
            {
                // The joints are copied with ToList before the loop, because the loop adds to the
                // same Products list and enumerating it live would throw.
                Products.Add(new FestoonCeilingHanger()
                {
                    Location = new Point(joint.Location.X - 12d, joint.Location.Y, joint.Location.Z),
                    Height = HangingRodHeight,

                });
            }

            //fin
            Products.Add(new FestoonCeilingHanger()
            {
                Location = new Point(TrackTotalLength * 12d - 24d, 0d, TrackZ),
                Height = HangingRodHeight,
            });
        }

        /// <summary>
        /// The ender keeps its default Location.
        /// </summary>
        private void ConfigureSaddleEnder()
        {
            Products.Add(new FestoonSaddleEnder());
        }

        private void ConfigureSaddleFixe()
        {
            Products.Add(new FestoonSaddleFixe()
            {
                Location = new Point(4d, 0d, TrackZ)
            });
        }

        /// <summary>
        /// Walks the rows with a running width that starts at 6, and only aisles and mobile
        /// carriages advance it. Each mobile carriage gets ceil((its width + total aisle width +
        /// 24) / 60) saddles, spaced evenly strictly between the previous position and the next
        /// one. For example, aisle 120, carriage width 100, total aisles 120 and left distance 10
        /// give 5 saddles. The next position is 126 + 10 − 6 = 130, so the 5 saddles are spread
        /// over 124 in steps of about 20.67.
        /// </summary>
        private void ConfigureSaddleMobile()
        {
            var spaceAisle = SafeRAK.GetTotalAisleWidth();
            var prevMobileCarriagePosition = 6d;
            var totalCarriageWidth = prevMobileCarriagePosition;

            foreach (var row in SafeRAK.Rows)
            {
                if (row is Aisle)
                    totalCarriageWidth += (row as Aisle).AisleWidth;

                if (row is MobileCarriage)
                {
                    var carriage = row as MobileCarriage;
                    var totalMobileWidthWithAisle = carriage.GetWidth() + spaceAisle + 24d;
                    var nextMobileCarriagePosition = totalCarriageWidth + carriage.GetLeftDistance() - 6d;
                    var rangeM = nextMobileCarriagePosition - prevMobileCarriagePosition;

                    int totalSaddleMobile = (int)Math.Ceiling(totalMobileWidthWithAisle / 60d);
                    var interSaddleM = rangeM / (totalSaddleMobile + 1);

                    for (int i = 0; i < totalSaddleMobile; i++)
                    {
                        Products.Add(new FestoonSaddleMobile()
                        {
                            Carriage = carriage,
                            Location = new Point(prevMobileCarriagePosition + (i + 1) * interSaddleM, 0d, TrackZ)
                        });
                    }
                    prevMobileCarriagePosition = nextMobileCarriagePosition;
                    totalCarriageWidth += carriage.GetWidth();
                }
            }
        }

        /// <summary>
        /// A width of 300 gives 25, rounded up to 30, so 3 pieces at X 0, 120 and 240 and 2 joints
        /// at 120 and 240. A width of 0 gives no pieces, and the joint loop does not run.
        /// </summary>
        private void ConfigureTrack()
        {
            var trackWidth = SafeRAK.GetWidth() / 12d;

            TrackTotalLength = Math.Ceiling(trackWidth / 10d) * 10d;

            var totalTrackPiece10m = (int)(TrackTotalLength / 10d);
            var totalTrackJoint = totalTrackPiece10m - 1;
            for (int i = 0; i < totalTrackPiece10m; i++)
            {
                Products.Add(new FestoonTrack()
                {
                    Location = new Point(i * 120, 0d, TrackZ),
                });
            }

            for (int i = 0; i < totalTrackJoint; i++)
            {
                Products.Add(new FestoonTrackJoint()
                {
                    Location = new Point((i + 1) * 120, 0d, TrackZ),
                });
            }
        }
    }
}
