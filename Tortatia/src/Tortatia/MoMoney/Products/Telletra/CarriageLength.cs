/*
 * Describes one length in inches and, on construction, collects every three-part arrangement of
 * section sizes whose Length() equals it. The arrangements are filtered against the length, and
 * duplicates are dropped with Contains. Description prints the inches along with a feet and inches
 * form.
 */
namespace Tortatia.MoMoney.Products.Telletra
{
    using System;
    using System.Collections.Generic;

    class CarriageLength
    {
        public float Length;
        public List<SectionsArrangement> SectionsArrangements = new List<SectionsArrangement>();

        public CarriageLength(float Value)
        {
            Length = Value;
            GenerateSectionsArrangements();
        }

        public string Description()
        {
            return $"{Length}\"  ({Feet()})";
        }

        /// <summary>
        /// For example, 72 gives 6' and 78 gives 6'6".
        /// </summary>
        public string Feet()
        {
            if ( Length % 12 == 0 )
            {
                return $"{ Math.Floor( Length / 12 ) }\'";
            }
            else
            {
                return $"{ Math.Floor( Length / 12 ) }\'{ Length % 12 }\"";
            }
        }

        public override string ToString()
        {
            return Description();
        }

        private void AddSectionArrangement(SectionsArrangement SectionArrangement)
        {
            if ( !SectionsArrangements.Contains( SectionArrangement ) )
            {
                SectionsArrangements.Add( SectionArrangement );
            }
        }

        /// <summary>
        /// Builds triples of the five sizes in which neighbours differ, so the first and third may
        /// match. That gives 5 × 4 × 4 = 80 triples.
        /// </summary>
        private void GenerateSectionsArrangements()
        {
            int[] Values = new int[] { 36, 42, 48, 30, 24 };
            for ( int i = 0; i <= Values.Length - 1; i++ )
            {
                for ( int j = 0; j <= Values.Length - 1; j++ )
                {
                    for ( int k = 0; k <= Values.Length - 1; k++ )
                    {
                        if ( ( i != j ) & ( j != k ) )
                        {
                            GenerateSectionsArrangements3x( new int[] { Values[i], Values[j], Values[k] } );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tries counts a from 1 to 18 and b, c from 0 to 18, which is 6,498 combinations per
        /// triple. It keeps only those matching Length.
        /// </summary>
        private void GenerateSectionsArrangements3x(int[] Sections)
        {
            for ( int a = 1; a <= 18; a++ )
            {
                for ( int b = 0; b <= 18; b++ )
                {
                    for ( int c = 0; c <= 18; c++ )
                    {
                        SectionsArrangement SectionArrangement = new SectionsArrangement( a, Sections[0], b, Sections[1], c, Sections[2] );
                        if ( SectionArrangement.Length() == Length )
                        {
                            AddSectionArrangement( SectionArrangement );
                        }
                    }
                }
            }
        }
    }
}
