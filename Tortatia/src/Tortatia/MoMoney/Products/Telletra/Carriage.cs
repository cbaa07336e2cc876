/*
 * Holds an ordered list of carriage sections and their total length, which Append keeps equal to
 * the sum of the added lengths. Clone copies every section, so candidates stored by Calculator are
 * not changed later. Degree and Description summarize the sections for choosing and showing a
 * result.
 */
namespace Tortatia.MoMoney.Products.Telletra
{
    using global::Utils.Serializer;
    using System.Collections.Generic;

    [ExcludeClass]
    class Carriage
    {
        public List<CarriageSection> CarriageSections = new List<CarriageSection>();
        public float Length = 0;

        public void Append(float CarriageLength)
        {
            CarriageSections.Add( new CarriageSection( CarriageLength ) );
            Length += CarriageLength;
        }

        public void Clear()
        {
            CarriageSections.Clear();
            Length = 0;
        }

        public Carriage Clone()
        {
            Carriage Copy = new Carriage();
            foreach ( CarriageSection section in CarriageSections )
            {
                Copy.CarriageSections.Add( section.Clone() );
            }
            Copy.Length = Length;

            return Copy;
        }

        /// <summary>
        /// Counts distinct ToString codes. Calculator prefers the candidate with the lowest count.
        /// </summary>
        public int Degree()
        {
            List<string> Sections = new List<string>();

            foreach ( CarriageSection section in CarriageSections )
            {
                if ( !Sections.Contains( section.ToString() ) )
                {
                    Sections.Add( section.ToString() );
                }
            }
            return Sections.Count;
        }

        /// <summary>
        /// An empty carriage is shown as "No Match".
        /// </summary>
        public string Description()
        {
            if ( CarriageSections.Count != 0 )
                return Utils.DescriptionFromCollection( CarriageSections );
            return "No Match";
        }
    }
}
