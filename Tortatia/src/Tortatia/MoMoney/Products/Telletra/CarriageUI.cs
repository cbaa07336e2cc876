/*
 * Draws a NewCarriage as three stacked rows: sections, carriages, and rail gaps, scaled to fit the
 * picture box. Painting and the Copy button both go through Draw, so the screen and the clipboard
 * image match. Initialize must supply the carriage before anything but a white background is
 * drawn, and Redraw forces a repaint after it changes.
 */
namespace Tortatia.MoMoney.Products.Telletra
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Foundation;

    public partial class CarriageUI : UserControl
    {
        private NewCarriage Carriage;

        public CarriageUI()
        {
            InitializeComponent();
            GlobalizationUI.Translate( this );
        }

        public void Initialize(NewCarriage carriage)
        {
            Carriage = carriage;
        }

        public void Redraw()
        {
            picResult.Refresh();
        }

        /// <summary>
        /// Renders at the picture box's client size into a bitmap and places that bitmap on the
        /// clipboard.
        /// </summary>
        private void cmdCopy_Click(object sender, EventArgs e)
        {
            Bitmap Image = new Bitmap( picResult.ClientRectangle.Width, picResult.ClientRectangle.Height );
            Draw( Graphics.FromImage( Image ) );
            Clipboard.SetDataObject( Image );
        }

        private void Draw(Graphics G)
        {
            G.Clear( Color.White );

            if ( Carriage != null )
            {
                G.DrawString( $"{ Carriage.GetLength() }\"", new Font( "Arial", 11, FontStyle.Bold ), Brushes.Black, 2, 2 );

                // One factor scales both axes, so proportions are kept. For example, width 360 and
                // length 236 give 360 / 256 = 1.41, height 152 gives 1.9, and 1.41 is used. The
                // added 20 leaves a 10-unit margin on each side, and 0.1 is the floor.
                float RatioX = Math.Max( 0.1f, picResult.ClientRectangle.Width / ( Carriage.GetLength() + 20 ) );
                float RatioY = Math.Max( 0.1f, picResult.ClientRectangle.Height / 80f );
                RatioX = Math.Min( RatioX, RatioY );
                G.ScaleTransform( RatioX, RatioX );

                // Rows are 10 units tall at heights 15, 25 and 35 in scaled units, with the length
                // label above them.
                DrawSections( G, 10, 15 );
                DrawCarriages( G, 10, 25 );
                DrawRails( G, 10, 35 );
            }
        }

        /// <summary>
        /// Draws carriages end to end from X, each as a box labelled with its length.
        /// </summary>
        private void DrawCarriages(Graphics G, float X, float Y)
        {
            foreach ( NewCarriageSection carriageSection in Carriage.CarriageSections )
            {
                G.DrawRectangle( Pens.Black, X, Y, carriageSection.GetLength(), 10 );
                DrawStringCenter( G, X + ( carriageSection.GetLength() / 2 ), Y + 5, Measure.Format( carriageSection.GetLength() ) );
                X += carriageSection.GetLength();
            }
        }

        /// <summary>
        /// Draws a tick at each rail and labels the gap before it at its midpoint. The gap from the
        /// last rail to the end is labelled after the loop.
        /// </summary>
        private void DrawRails(Graphics G, float X, float Y)
        {
            float Current = 0;
            foreach ( float rail in Carriage.Rails )
            {
                G.DrawLine( Pens.BlueViolet, X + rail, Y, X + rail, Y + 10 );
                DrawStringCenter( G, X + Current + ( ( rail - Current ) / 2 ), Y + 5, Measure.Format( rail - Current ) );
                Current = rail;
            }
            DrawStringCenter( G, X + Current + ( ( Carriage.GetLength() - Current ) / 2 ), Y + 5, Measure.Format( Carriage.GetLength() - Current ) );
        }

        private void DrawSections(Graphics G, float X, float Y)
        {
            // Sections start at GetStartLength, shifted right of the carriage origin.
            X += Carriage.GetStartLength();
            foreach ( float section in Carriage.Sections )
            {
                G.DrawRectangle( Pens.Black, X, Y, section, 10 );
                DrawStringCenter( G, X + ( section / 2 ), Y + 5, Measure.Format( section ) );
                X += section;
            }
        }

        /// <summary>
        /// The 3-point font is in scaled units. Half the measured size is subtracted so the text is
        /// centred on X and Y.
        /// </summary>
        private void DrawStringCenter(Graphics G, float X, float Y, string Text)
        {
            using ( Font Font = new Font( "Arial", 3 ) )
            {
                SizeF Measure = G.MeasureString( Text, Font );
                G.DrawString( Text, Font, Brushes.Black, X - Measure.Width / 2, Y - Measure.Height / 2 );
            }
        }

        private void picResult_Paint(object sender, PaintEventArgs e)
        {
            Draw( e.Graphics );
        }
    }
}
