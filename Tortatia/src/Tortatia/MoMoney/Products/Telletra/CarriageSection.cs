/*
 * One carriage piece with a type, a length and up to ten traverse offsets from its start. ToString
 * builds the code that Carriage.Degree compares.
 */
namespace Tortatia.MoMoney.Products.Telletra
{
    class CarriageSection
    {
        public enum CarriageEnum
        {
            STARTER = 0,
            ADDER,
            ENDER,
            UNIQUE
        }

        public CarriageEnum Carriage;
        public float Length;
        public float[] Traverses = new float[10];

        public CarriageSection()
        { }

        public CarriageSection(float Length)
        {
            this.Length = Length;
        }

        public CarriageSection Clone()
        {
            CarriageSection Copy = new CarriageSection();
            Copy.Carriage = Carriage;
            Copy.Length = Length;
            for ( int i = 0; i < Traverses.Length; i++ )
            {
                Copy.Traverses[i] = Traverses[i];
            }
            return Copy;
        }

        public override string ToString()
        {
            // For example, an ADDER of length 67 with one traverse at 27 gives
            // "AMEQ.067.27000000". Only the first four traverses take part.
            return $"{Code()}MEQ.{Length:000}.{Traverses[0]:00}{Traverses[1]:00}{Traverses[2]:00}{Traverses[3]:00}";
        }

        /// <summary>
        /// Maps each type to a single letter, and any other value gives an empty prefix.
        /// </summary>
        private string Code()
        {
            switch ( Carriage )
            {
                case CarriageEnum.STARTER: return "S";
                case CarriageEnum.ADDER: return "A";
                case CarriageEnum.ENDER: return "E";
                case CarriageEnum.UNIQUE: return "U";
                default: return "";
            }
        }
    }
}
