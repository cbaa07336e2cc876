/*
 * Holds all state of one calculation: the input sections and MaxLength, the even rail layout in
 * OriginRails, the snapped Rails, candidate carriage and rail pairs, and the chosen Carriage.
 * Calculator mutates one instance while building, stores clones of successful ones, and compares
 * them with Equals to find a cached result.
 */
using System.Collections.Generic;

namespace Tortatia.MoMoney.Products.Telletra
{
    class CarriageDescription
    {
        public Carriage Carriage = new Carriage();
        public List<CarriageRail> CarriageRails = new List<CarriageRail>();
        public float FirstRailPosition = 0;
        public float LastRailPosition = 0;
        public List<float> OriginRails = new List<float>();
        public List<float> Rails = new List<float>();
        public float Length = 0;
        public bool Break = false;
        public float MaxLength = 0;
        public string ErrorString;
        public List<float> Sections = new List<float>();

        /// <summary>
        /// Copies each list and clones each carriage and candidate, so the copy shares no mutable
        /// state with the original.
        /// </summary>
        public CarriageDescription Clone()
        {
            CarriageDescription Copy = new CarriageDescription();

            Copy.FirstRailPosition = FirstRailPosition;
            Copy.LastRailPosition = LastRailPosition;
            Copy.MaxLength = MaxLength;
            Copy.Break = Break;
            Copy.Length = Length;

            Copy.Sections.AddRange( Sections );
            Copy.OriginRails.AddRange( OriginRails );
            Copy.Rails.AddRange( Rails );
            foreach ( CarriageRail carriageRail in CarriageRails )
            {
                Copy.CarriageRails.Add( carriageRail.Clone() );
            }
            Copy.Carriage = Carriage.Clone();
            Copy.ErrorString = ErrorString;

            return Copy;
        }

        /// <summary>
        /// Only MaxLength, Sections and Rails take part, compared in order element by element.
        /// Length, the carriages and ErrorString are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            CarriageDescription LHS = obj as CarriageDescription;
            if ( MaxLength != LHS.MaxLength ) return false;

            if ( LHS.Sections.Count != Sections.Count ) return false;

            for ( int i = 0; i < Sections.Count; i++ )
            {
                if ( LHS.Sections[i] != Sections[i] ) return false;
            }

            if ( LHS.Rails.Count != Rails.Count ) return false;

            for ( int i = 0; i < Rails.Count; i++ )
            {
                if ( LHS.Rails[i] != Rails[i] ) return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
