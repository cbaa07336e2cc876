/*
 * Builds and holds the parts list for a track run alongside a SafeRAKGen2 system. Create sets
 * SafeRAK and calls Configure, which empties Products and refills it in this order: a fixed
 * saddle, mobile saddles, an ender saddle, track pieces and joints, then ceiling hangers.
 * Calculate and DrawFront just walk Products, passing each part the quote or a drawer shifted to
 * the part's X and Z. The configure steps share TrackTotalLength and the Products list, so the
 * hanger step must run after the track step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tortatia.Products.SafeRAK;

namespace Tortatia.Products.SafeRAK2
{
	public class Track : global::MoDraw.Product
	{
		/// <summary>
		/// Track length rounded up to a multiple of 10, set by ConfigureTrack and multiplied by 12
		/// to place the last hanger, so it reads zero until ConfigureTrack has run.
		/// </summary>
		protected double TrackTotalLength;

		public List<global::MoDraw.Product> Products = new List<global::MoDraw.Product>();

		public SafeRAKGen2 SafeRAK { get; set; }
		/// <summary>
		/// Gap from the track up to SafeRAK.CeilingHeight, given to every hanger as its Height; it
		/// comes out negative if TrackZ is above the ceiling.
		/// </summary>
		protected double HangingRodHeight
		{
			get => SafeRAK.CeilingHeight - TrackZ;
		}

		protected double TrackZ
		{
			get => SafeRAK.DimF() + 36;
		}
		public override void Calculate(global::MoDraw.Quote quote)
		{
			foreach(var product in Products)
			{
				product.Calculate(quote);
			}
		}

		public override void Configure()
		{
			// Clearing first lets Configure be called again without duplicating parts.
			Products.Clear();
			ConfigureSaddleFixe();
			ConfigureSaddleMobile();
			ConfigureSaddleEnder();
			ConfigureTrack();
			ConfigureHangingKit();
			
		}

		public static Track Create(SafeRAKGen2 safeRak)
		{
			var result = new Track() { SafeRAK = safeRak };
			result.Configure();
			return result;
		}

		public override void DrawFront(Foundation.Drawing.IDrawer drawer)
		{
			foreach (var product in Products)
			{
				// Save and Restore around each Translate keep one part's offset from adding onto
				// the next.
				drawer.Save();
				drawer.Translate(product.Location.X, product.Location.Z);
				product.DrawFront(drawer);
				drawer.Restore();
			}
		}

		private void ConfigureHangingKit()
		{
			Products.Add(new FestoonCeilingHanger
			{
				Location = new global::MoDraw.Point(24, 0, TrackZ),
				Height = HangingRodHeight
			});

			// ToList snapshots the joints because Products grows inside the loop, and iterating
			// the live list would throw; one hanger goes 12 to the left of each joint.
			foreach (var product in Products.OfType<FestoonTrackJoint>().ToList())
			{
				Products.Add(new FestoonCeilingHanger
				{
					Location = new global::MoDraw.Point(product.Location.X - 12,
						product.Location.Y, product.Location.Z),
					Height = HangingRodHeight
				});
			}

			// Example: with TrackTotalLength 30 this hanger sits at X 30 * 12 - 24 = 336.
			Products.Add(new FestoonCeilingHanger
			{
				Location = new global::MoDraw.Point(TrackTotalLength * 12 - 24, 0, TrackZ),
				Height = HangingRodHeight
			});
		}

		private void ConfigureSaddleEnder()
		{
			Products.Add(new FestoonSaddleEnder());
		}

		private void ConfigureSaddleFixe()
		{
			Products.Add(new FestoonSaddleFixe
			{
				Location = new global::MoDraw.Point(4, 0, TrackZ) 
			});
		}

		private void ConfigureSaddleMobile()
		{
			// Saddles for each carriage are spread between the previous end point (starting at 6)
			// and this carriage's end point; the running X adds each aisle's width and each
			// carriage's width, so Rows order decides the positions.
			var totalWidth = SafeRAK.GetTotalAisleWidth();
			var location = 6d;
			var acumulatedAisleWidth = location;

			foreach (var row in SafeRAK.Rows)
			{
				if (row is Aisle) acumulatedAisleWidth += (row as Aisle).AisleWidth;
				if (!(row is MobileCarriage))
				{
					continue;
				}

				var mobileCarriage = row as MobileCarriage;

				var size = mobileCarriage.GetWidth() + totalWidth + 24;
				var endLocation = (acumulatedAisleWidth  + mobileCarriage.GetLeftDistance()) - 6;
				var totalLocationSize = endLocation - location;
				
				// Example: carriage width 100 and total aisle width 156 give size 280, so
				// Ceiling(280 / 60) = 5 saddles; over a span of 300 the gap is 300 / 6 = 50,
				// placing them at location + 50 up to location + 250, with none on the span's
				// ends.
				var saddleQty = ((int)Math.Ceiling(size / 60));
				var saddleDist = totalLocationSize / (saddleQty + 1);

				for (int i = 0; i < saddleQty; i++)
				{
					Products.Add(new FestoonSaddleMobile
					{
						Carriage = mobileCarriage,
						Location = new global::MoDraw.Point(location + ((i + 1) * saddleDist), 0, TrackZ)
					});
				}

				location = endLocation;
				acumulatedAisleWidth += mobileCarriage.GetWidth();

			}
		}

		private void ConfigureTrack()
		{
			// Example: width 250 gives 20.83, rounded up to 30, so 3 tracks at X 0, 120 and 240,
			// with 2 joints at 120 and 240. Width 0 gives no tracks and -1 joints, which skips the
			// joint loop.
			var length = SafeRAK.GetWidth() / 12;
			TrackTotalLength = Math.Ceiling(length / 10) * 10;

			var totalTracks = (int)(TrackTotalLength / 10);
			var totalJoins = totalTracks - 1;

			for (int i = 0; i < totalTracks; i++)
			{
				Products.Add(new FestoonTrack
				{
					Location = new global::MoDraw.Point(i * 120, 0, TrackZ)
				});
			}

			for (int i = 0; i < totalJoins; i++)
			{
				Products.Add(new FestoonTrackJoint
				{
					Location = new global::MoDraw.Point((i+1) * 120, 0, TrackZ)
				});
			}
		}
	}
}
