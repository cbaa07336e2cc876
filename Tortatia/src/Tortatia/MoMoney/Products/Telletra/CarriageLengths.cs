/*
 * Builds one CarriageLength for each multiple of 6 from 24 to 540, which is 87 entries, once in
 * the shared Instance.
 */
namespace Tortatia.MoMoney.Products.Telletra
{
    using System.Collections.Generic;

    class CarriageLengths
    {
        private const int MIN_LENGTH = 4;
        private const int MAX_LENGTH = 90;

        public static readonly CarriageLengths Instance = new CarriageLengths();

        public List<CarriageLength> Lengths = new List<CarriageLength>();

        public CarriageLengths()
        {
            for ( int i = MIN_LENGTH; i <= MAX_LENGTH; i++ )
            {
                Lengths.Add( new CarriageLength( i * 6 ) );
            }
        }
    }
}
