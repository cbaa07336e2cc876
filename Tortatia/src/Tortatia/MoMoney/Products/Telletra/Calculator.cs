/*
 * Chooses where to put support rails and how to cut carriages for a run of sections whose lengths
 * are added with AddSection. The public Build tries a sequence of first and last rail offsets, and
 * for each one the private Build spreads rails evenly and tries snapping every interior rail in
 * several ways. For each rail set it cuts carriages, configures them, validates them, and keeps
 * the candidate with the fewest distinct carriage codes. All work happens in CurrentDescription,
 * so calls must run in the order AddSection, optionally SetMax and SetFirstRailExtra, then Build,
 * then read or Clear. Finished descriptions are cached and reused when the same input comes back.
 */
namespace Tortatia.MoMoney.Products.Telletra
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    class Calculator
    {
        /// <summary>
        /// Distances are in inches. MaxRailDist caps the gap between interior rails, and it is also
        /// the run length up to which the small 8-inch first-rail offset is the default.
        /// </summary>
        private const float MaxRailDist = 78;
        private const float MinRailDistDefault = 42;
        private const float MinCarriageLength = 36;
        private const float MaxCarriageLengthDefault = 108.375f;
        private const float MinEnderTraverse = 27;
        private const float SmallFirstRailPosition = 8;
        private const float LargeFirstRailPosition = 18;
        /// <summary>
        /// Each interior rail has Base snapping choices in GetRailPosition, so a run with n
        /// interior rails tries Base^n rail sets.
        /// </summary>
        private const int Base = 5;

        /// <summary>
        /// Clones of every successful description, scanned by Build before any calculation.
        /// </summary>
        protected readonly List<CarriageDescription> CarriageDescriptions = new List<CarriageDescription>();
        /// <summary>
        /// Build resets this to 42 and lowers it to 40 only for its third attempt.
        /// </summary>
        protected float MinRailDist = MinRailDistDefault;
        protected float MaxCarriageLength = MaxCarriageLengthDefault;
        /// <summary>
        /// Added to every first and last rail offset that Build tries.
        /// </summary>
        protected float FirstRailExtra = 0;
        /// <summary>
        /// When set, Validate accepts any carriage without checking it.
        /// </summary>
        public bool AlwaysValid = false;
        public CarriageDescription CurrentDescription = new CarriageDescription();

        public static readonly Calculator Instance = new Calculator();

        public void AddSection(float value)
        {
            CurrentDescription.Sections.Add(value);
        }

        /// <summary>
        /// Returns the milliseconds spent by the successful attempt. It returns 0 when the result
        /// came from the cache, when there are no sections, or when every attempt fails.
        /// </summary>
        public float Build()
        {
            // A failed earlier call may have left the relaxed 40 in place, so it is reset before
            // the attempts start.
            MinRailDist = MinRailDistDefault;
            CurrentDescription.Length = GetLength();

            // Equals matches MaxLength, Sections and the current Rails list. A hit replaces
            // CurrentDescription with a copy of the cached result.
            foreach ( var item in CarriageDescriptions )
            {
                if ( item.Equals( CurrentDescription ) )
                {
                    CurrentDescription = item.Clone();
                    return 0;
                }
            }

            if ( CurrentDescription.Sections.Count == 0 )
            {
                return 0;
            }

            float InitialFirstRail, InitialLastRail, Ellapsed;

            InitialFirstRail = InitialLastRail = DefaultFirstRailPosition();

            // An end section of 24 or less uses the small 8-inch offset on that end. Otherwise the
            // end keeps the default offset chosen by run length.
            if ( CurrentDescription.Sections[0] <= 24 )
                InitialFirstRail = GetFirstRailPosition( SmallFirstRailPosition );

            if ( CurrentDescription.Sections.LastOrDefault() <= 24 )
                InitialLastRail = GetFirstRailPosition( SmallFirstRailPosition );

            if ( Build( InitialFirstRail, InitialLastRail, out Ellapsed ) )
            {
                PushCarriageDescription();
                return Ellapsed;
            }

            // Second attempt: both ends use the small offset regardless of section size.
            InitialFirstRail = GetFirstRailPosition( SmallFirstRailPosition );
            InitialLastRail = GetFirstRailPosition( SmallFirstRailPosition );

            if ( Build( InitialFirstRail, InitialLastRail, out Ellapsed ) )
            {
                PushCarriageDescription();
                return Ellapsed;
            }

            // Third attempt: the same small offsets, but interior rail gaps may be as short as 40.
            MinRailDist = 40;

            InitialFirstRail = GetFirstRailPosition( SmallFirstRailPosition );
            InitialLastRail = GetFirstRailPosition( SmallFirstRailPosition );

            if ( Build( InitialFirstRail, InitialLastRail, out Ellapsed ) )
            {
                PushCarriageDescription();
                return Ellapsed;
            }

            MinRailDist = MinRailDistDefault;

            // Last resort: step the offset down by 1 from the default base, applying it to both
            // ends. For a run over 78 this tries 18, 17, and so on down to 5 (14 attempts), each
            // plus FirstRailExtra. A shorter run tries 8 down to 5.
            float Initial = DefaultFirstRailPosition() - FirstRailExtra;
            while ( Initial >= 4.5f )
            {
                InitialFirstRail = GetFirstRailPosition( Initial );
                InitialLastRail = GetFirstRailPosition( Initial );

                if ( Build( InitialFirstRail, InitialLastRail, out Ellapsed ) )
                {
                    PushCarriageDescription();
                    return Ellapsed;
                }

                Initial--;
            }

            return 0;
        }

        /// <summary>
        /// Empties the inputs and results of the current description. MaxLength, Rails and the
        /// cache are kept.
        /// </summary>
        public void Clear()
        {
            CurrentDescription.ErrorString = "";
            CurrentDescription.Carriage.Clear();
            CurrentDescription.Sections.Clear();
            CurrentDescription.CarriageRails.Clear();
            CurrentDescription.Length = 0;
        }

        /// <summary>
        /// For a rail span of 200 this gives ceil(200/78) + 1 = 4 rails, so no gap exceeds 78.
        /// </summary>
        public int DefaultRailsCount()
        {
            return (int)Math.Ceiling( RailsDistance() / MaxRailDist ) + 1;
        }

        public string Description()
        {
            return Utils.DescriptionFromCollection( GetRailsPosition() );
        }

        public void SetFirstRailExtra(float value)
        {
            FirstRailExtra = value;
        }

        /// <summary>
        /// A length of 0 selects the default 108.375. MaxLength is part of Equals, so different
        /// maxima are cached separately.
        /// </summary>
        public void SetMax(float length)
        {
            CurrentDescription.MaxLength = length;
            MaxCarriageLength = length.Equals( 0 ) ? MaxCarriageLengthDefault : length;
        }

        /// <summary>
        /// The result is false on the first broken rule. Only the size checks set ErrorString.
        /// </summary>
        public bool Validate()
        {
            if ( AlwaysValid )
                return true;

            if ( !ValidateCarriageLength() )
                return false;

            // Pos is the start of each carriage. Len walks the section boundaries, and any
            // boundary that is not at 0 or at the total length must be at least 9 inches from each
            // carriage edge.
            float Pos = 0;
            foreach ( CarriageSection carriage in CurrentDescription.Carriage.CarriageSections )
            {
                float Len = 0;
                if ( carriage.Length < MinCarriageLength )
                {
                    CurrentDescription.ErrorString = "Carriage too small";
                    return false;
                }

                if ( carriage.Length > MaxCarriageLength )
                {
                    CurrentDescription.ErrorString = "Carriage too big";
                    return false;
                }

                foreach ( float section in CurrentDescription.Sections )
                {
                    if ( !ValidateIntersection( Len, Pos ) )
                        return false;

                    if ( !ValidateIntersection( Len, Pos + carriage.Length ) )
                        return false;

                    if ( !ValidateIntersection( Len + section, Pos ) )
                        return false;

                    if ( !ValidateIntersection( Len + section, Pos + carriage.Length ) )
                        return false;

                    Len += section;
                }
                Pos += carriage.Length;
            }

            // Each STARTER or ADDER must end exactly 9 inches past a rail, matching how
            // BuildCarriages cuts. For example, a carriage ending at 93 needs a rail at 84. The
            // comparison uses exact float equality.
            Pos = 0;
            foreach ( CarriageSection carriage in CurrentDescription.Carriage.CarriageSections )
            {
                switch ( carriage.Carriage )
                {
                    case CarriageSection.CarriageEnum.STARTER:
                    case CarriageSection.CarriageEnum.ADDER:
                        if ( !HasRailPosition( Pos + carriage.Length - 9 ) )
                            return false;
                        break;
                }
                Pos += carriage.Length;
            }

            return true;
        }

        /// <summary>
        /// Spreads the rail span evenly over the gaps. For example, 200 / 3 = 66.67 with 4 rails.
        /// </summary>
        private float AverageRailDistance(int extraRails)
        {
            return RailsDistance() / ( DefaultRailsCount() + extraRails - 1 );
        }

        /// <summary>
        /// Sets the end offsets first, because RailsDistance and everything below it read them. The
        /// first pass uses the default rail count, and the second pass adds one more rail.
        /// </summary>
        private bool Build(float firstRail, float lastRail, out float ellapse)
        {
            Stopwatch sw = Stopwatch.StartNew();

            bool Validated = false;

            CurrentDescription.FirstRailPosition = firstRail;
            CurrentDescription.LastRailPosition = lastRail;

            for ( int i = 0; i <= 1; i++ )
            {
                BuildOriginalRails( i );

                // Index j encodes one base-5 digit per interior rail. For example, with two
                // interior rails, j = 7 gives choice 2 for the first rail and choice 1 for the
                // second. The bound is inclusive, so the last index repeats index 0.
                for ( int j = 0; j <= PowInt( Base, (CurrentDescription.OriginRails.Count - 2) ); j++ )
                {
                    CurrentDescription.Rails = GetRailsCombinations( j );

                    // Runs of 840 or more skip both checks, so each combination is recorded. Above
                    // 600, the j loop stops at the first recorded candidate, and the outer check
                    // then skips the extra-rail pass.
                    if ( ValidateRails() || ( CurrentDescription.Length >= 840 ) )
                    {
                        CurrentDescription.Carriage = new Carriage();
                        BuildCarriages();

                        Validated = Validate();
                        if ( Validated || ( CurrentDescription.Length >= 840 ) )
                        {
                            CurrentDescription.CarriageRails.Add( new CarriageRail( CurrentDescription.Carriage, CurrentDescription.Rails ) );

                            if ( CurrentDescription.Length > 600 )
                                break;
                        }
                    }
                }

                if ( ( Validated && CurrentDescription.Length > 600 ) || ( CurrentDescription.Length >= 840 ) )
                    break;
            }

            // Starts from the first candidate and replaces it only with one of strictly lower
            // Degree, so the earliest candidate wins a tie. CarriageRails is emptied only by
            // Clear.
            if ( CurrentDescription.CarriageRails.Count > 0 )
            {
                CurrentDescription.Carriage = CurrentDescription.CarriageRails[0].Carriage;
                CurrentDescription.Rails = CurrentDescription.CarriageRails[0].Rails;
            }
            else
            {
                CurrentDescription.Carriage = new Carriage();
                CurrentDescription.Rails.Clear();
            }

            foreach ( CarriageRail carriageRail in CurrentDescription.CarriageRails )
            {
                if ( carriageRail.Carriage.Degree() < CurrentDescription.Carriage.Degree() )
                {
                    CurrentDescription.Carriage = carriageRail.Carriage;
                    CurrentDescription.Rails = carriageRail.Rails;
                }
            }

            ellapse = (float)sw.Elapsed.TotalMilliseconds;
            // Success means some candidate with nonzero length was chosen.
            return !CurrentDescription.Carriage.Length.Equals( 0 );
        }

        /// <summary>
        /// Walks the rail gaps and starts a new carriage at every gap over 18 from the third gap
        /// on. The carriage is closed 9 inches past the previous rail. For gaps 18, 66, 67, 67, 18
        /// (length 236), this gives carriages 93, 67 and 76.
        /// </summary>
        private void BuildCarriages()
        {
            float Current = 0;
            int Iteration = 0;

            CurrentDescription.Carriage.Clear();

            foreach ( float RailPosition in GetRailsPosition() )
            {
                Current += RailPosition;

                if ( ( Iteration >= 2 ) && ( RailPosition > LargeFirstRailPosition ) )
                {
                    Current -= RailPosition;
                    Current += 9; // Final 9 inches ender
                    CurrentDescription.Carriage.Append( Current );
                    Current = RailPosition - 9;
                }
                Iteration++;
            }
            CurrentDescription.Carriage.Append( Current );
            ConfigCarriages();
        }

        /// <summary>
        /// Gives first offset, interior rails at even steps, then length minus last offset. For
        /// length 236 with 18 at both ends: 18, 84.67, 151.33, 218.
        /// </summary>
        private void BuildOriginalRails(int extraRails)
        {
            CurrentDescription.OriginRails.Clear();
            CurrentDescription.OriginRails.Add( CurrentDescription.FirstRailPosition );

            float x = CurrentDescription.FirstRailPosition;
            for ( int i = 1; i <= DefaultRailsCount() + extraRails - 2; i++ )
            {
                x += AverageRailDistance( extraRails );
                CurrentDescription.OriginRails.Add( x );
            }
            CurrentDescription.OriginRails.Add( CurrentDescription.Length - CurrentDescription.LastRailPosition );
        }

        /// <summary>
        /// The order matters: Code sets the STARTER, ADDER and ENDER types, which Ender reads, and
        /// both must run after compaction has fixed how many carriages there are.
        /// </summary>
        private void ConfigCarriages()
        {
            ConfigCarriages_Compact();
            ConfigCarriages_Traverses();
            ConfigCarriages_Code();
            ConfigCarriages_Ender();
        }

        private void ConfigCarriages_Code()
        {
            // Change the codes
            if ( CurrentDescription.Carriage.CarriageSections.Count > 1 )
            {
                foreach ( CarriageSection cs in CurrentDescription.Carriage.CarriageSections )
                {
                    cs.Carriage = CarriageSection.CarriageEnum.ADDER;
                }
                CurrentDescription.Carriage.CarriageSections[0].Carriage = CarriageSection.CarriageEnum.STARTER;
                CurrentDescription.Carriage.CarriageSections[CurrentDescription.Carriage.CarriageSections.Count - 1].Carriage = CarriageSection.CarriageEnum.ENDER;
            }
            else
            {
                CurrentDescription.Carriage.CarriageSections[0].Carriage = CarriageSection.CarriageEnum.UNIQUE;
            }
        }

        /// <summary>
        /// Merges each carriage into the one before it when their total fits MaxCarriageLength. For
        /// example, 40, 50, 30 becomes 90, 30.
        /// </summary>
        private void ConfigCarriages_Compact()
        {
            CarriageSection Previous = null;
            List<CarriageSection> Excludes = new List<CarriageSection>();

            foreach ( CarriageSection carriage in CurrentDescription.Carriage.CarriageSections )
            {
                // With no previous carriage the sum is null and the comparison is false. A merged
                // carriage is set to float.MaxValue, so the next carriage cannot merge into it.
                float? Sum = carriage.Length + Previous?.Length;
                if ( Sum <= MaxCarriageLength )
                {
                    Previous.Length += carriage.Length;
                    carriage.Length = float.MaxValue;
                    Excludes.Add( carriage );
                }
                Previous = carriage;
            }

            // Removal waits until after the loop because the list cannot change during the
            // foreach.
            foreach ( var item in Excludes )
            {
                CurrentDescription.Carriage.CarriageSections.Remove( item );
            }
        }

        /// <summary>
        /// When the first traverse of the ENDER is beyond 27 or absent, a 9-inch traverse is put in
        /// front and Traverses[0] and [1] move to [1] and [2].
        /// </summary>
        private void ConfigCarriages_Ender()
        {
            foreach ( CarriageSection carriage in CurrentDescription.Carriage.CarriageSections )
            {
                if ( ( carriage.Carriage == CarriageSection.CarriageEnum.ENDER ) && ( ( carriage.Traverses[0] > MinEnderTraverse ) | ( carriage.Traverses[0] == 0 ) ) )
                {
                    carriage.Traverses[2] = carriage.Traverses[1];
                    carriage.Traverses[1] = carriage.Traverses[0];
                    carriage.Traverses[0] = 9; // Ender at distance
                }
            }
        }

        /// <summary>
        /// Stores the distance from each carriage start to every section boundary strictly inside
        /// it. For sections 60, 60, 60, 56 and carriages 93, 67, 76, the traverses are 60, then 27,
        /// then 20.
        /// </summary>
        private void ConfigCarriages_Traverses()
        {
            float Pos = 0;
            foreach ( CarriageSection carriage in CurrentDescription.Carriage.CarriageSections )
            {
                float Len = 0;
                int Index = 0;
                float Res = GetNextSectionPositionFromThere( Pos );
                while ( Res >= 0 & Len < carriage.Length )
                {
                    Len += Res;
                    if ( Len < carriage.Length )
                    {
                        carriage.Traverses[Index] = Len;
                        Index += 1;
                    }
                    Res = GetNextSectionPositionFromThere( Pos + Len );
                }

                Pos += carriage.Length;
            }
        }

        private float DefaultFirstRailPosition()
        {
            if ( CurrentDescription.Length <= MaxRailDist )
            {
                return GetFirstRailPosition( SmallFirstRailPosition );
            }
            return GetFirstRailPosition( LargeFirstRailPosition );
        }

        private float GetFirstRailPosition(float value)
        {
            return value + FirstRailExtra;
        }

        private float GetLength()
        {
            return CurrentDescription.Sections.Sum();
        }

        private List<float> GetMiddleRailsPosition()
        {
            List<float> Rails = GetRailsPosition();
            Rails.RemoveAt( 0 );

            if ( Rails.Count > 0 )
                Rails.RemoveAt( Rails.Count - 1 );

            return Rails;
        }

        /// <summary>
        /// Returns the first section start strictly after position, or the total length. For
        /// boundaries 0, 60, 120, 180: 84 gives 120, and 120 gives 180.
        /// </summary>
        private float GetNextSectionPosition(float position)
        {
            float Current = 0;
            foreach ( float item in CurrentDescription.Sections )
            {
                if ( Current > position )
                {
                    return Current;
                }
                Current += item;
            }
            return CurrentDescription.Length;
        }

        private float GetNextSectionPositionFromThere(float position)
        {
            return GetNextSectionPosition( position ) - position;
        }

        /// <summary>
        /// Returns the start of the section that contains position, so a position on a boundary
        /// returns that boundary. For example, 84 gives 60 and 120 gives 120. Past the end it
        /// returns the length.
        /// </summary>
        private float GetPrevSectionPosition(float position)
        {
            float Current = 0;
            foreach ( float item in CurrentDescription.Sections )
            {
                Current += item;
                if ( Current > position )
                {
                    return Current - item;
                }
            }
            return CurrentDescription.Length;
        }

        /// <summary>
        /// For rail 84.67 with sections 60, 60, 60, 56, choices 0 to 4 give 60, 120, 72, 102 and
        /// 84.
        /// </summary>
        private float GetRailPosition(float railPosition, int choice)
        {
            float NewValue;

            switch ( choice )
            {
                case 0:
                    NewValue = GetPrevSectionPosition( railPosition );
                    break;
                case 1:
                    NewValue = GetNextSectionPosition( railPosition );
                    break;
                case 2:
                    NewValue = GetPrevSectionPosition( railPosition ) + 12;
                    break;
                case 3:
                    NewValue = GetNextSectionPosition( railPosition ) - LargeFirstRailPosition;
                    break;
                case 4:
                    NewValue = (float)Math.Floor( railPosition );
                    break;
                default:
                    NewValue = 0;
                    break;
            }
            return NewValue;
        }

        /// <summary>
        /// Ends stay at their original positions. Each interior rail is snapped by its own base-5
        /// digit of index.
        /// </summary>
        private List<float> GetRailsCombinations(int index)
        {
            List<float> Res = new List<float>( CurrentDescription.OriginRails );

            Res[0] = CurrentDescription.OriginRails[0];     // First rail
            Res[Res.Count - 1] = CurrentDescription.OriginRails[CurrentDescription.OriginRails.Count - 1];     // Last rail

            for ( int i = 1; i <= CurrentDescription.OriginRails.Count - 2; i++ )
            {
                int BaseValue = index / PowInt( Base, ( i - 1 ) ) % Base;
                Res[i] = GetRailPosition( CurrentDescription.OriginRails[i], BaseValue );
            }
            return Res;
        }

        /// <summary>
        /// Turns absolute rail positions into gaps plus the final gap to the end. For example, 18,
        /// 84, 151, 218 in 236 gives 18, 66, 67, 67, 18.
        /// </summary>
        private List<float> GetRailsPosition()
        {
            float Prev = 0;
            List<float> Res = new List<float>();
            foreach ( float Rail in CurrentDescription.Rails )
            {
                Res.Add( Rail - Prev );
                Prev = Rail;
            }
            Res.Add( CurrentDescription.Length - Prev );
            return Res;
        }

        private bool HasRailPosition(float position)
        {
            return CurrentDescription.Rails.Any( pos => pos.Equals( position ) );
        }

        /// <summary>
        /// Integer power by repeated multiplication, with y = 0 giving 1.
        /// </summary>
        private static int PowInt(int x, int y)
        {
            int Result;
            if ( y != 0 ) { Result = x; for ( int i = 1; i <= y - 1; i++ ) Result *= x; } else
                return 1;
            return Result;
        }

        private void PushCarriageDescription()
        {
            CarriageDescriptions.Add( CurrentDescription.Clone() );
        }

        private float RailsDistance()
        {
            return CurrentDescription.Length - ( CurrentDescription.FirstRailPosition + CurrentDescription.LastRailPosition );
        }

        private bool ValidateCarriageLength()
        {
            return CurrentDescription.Length.Equals( CurrentDescription.Carriage.Length );
        }

        /// <summary>
        /// A pair involving 0 or the total carriage length always passes. Any other pair fails when
        /// closer than 9.
        /// </summary>
        private bool ValidateIntersection(float valueA, float valueB)
        {
            if ( !( valueA == 0 ) & !( valueB == 0 ) & !( valueA == CurrentDescription.Carriage.Length ) & !( valueB == CurrentDescription.Carriage.Length ) )
            {
                if ( Math.Abs( valueA - valueB ) < 9 )
                    return false;
                return true;
            }
            return true;
        }

        /// <summary>
        /// Checks only the interior gaps. When there is a single interior gap, it is accepted
        /// without a range check.
        /// </summary>
        private bool ValidateRails()
        {
            if ( GetMiddleRailsPosition().Count == 1 )
                return true;

            return GetMiddleRailsPosition().All( distance => distance <= MaxRailDist & distance >= MinRailDist );
        }
    }
}
