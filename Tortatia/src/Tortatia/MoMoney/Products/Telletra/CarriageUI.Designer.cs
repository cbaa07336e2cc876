namespace Tortatia.MoMoney.Products.Telletra
{
    partial class CarriageUI
    {
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Button cmdCopy;
        internal System.Windows.Forms.PictureBox picResult;

        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.cmdCopy = new System.Windows.Forms.Button();
            this.picResult = new System.Windows.Forms.PictureBox();
            ( (System.ComponentModel.ISupportInitialize)( this.picResult ) ).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCopy
            // 
            this.cmdCopy.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
            this.cmdCopy.Location = new System.Drawing.Point( 0, 152 );
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.Size = new System.Drawing.Size( 69, 24 );
            this.cmdCopy.TabIndex = 27;
            this.cmdCopy.Text = "Copy";
            this.cmdCopy.Click += new System.EventHandler( this.cmdCopy_Click );
            // 
            // picResult
            // 
            this.picResult.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.picResult.BackColor = System.Drawing.Color.White;
            this.picResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picResult.Location = new System.Drawing.Point( 0, 0 );
            this.picResult.Name = "picResult";
            this.picResult.Size = new System.Drawing.Size( 360, 152 );
            this.picResult.TabIndex = 26;
            this.picResult.TabStop = false;
            this.picResult.Paint += new System.Windows.Forms.PaintEventHandler( this.picResult_Paint );
            // 
            // CarriageUI
            // 
            this.Controls.Add( this.cmdCopy );
            this.Controls.Add( this.picResult );
            this.Name = "CarriageUI";
            this.Size = new System.Drawing.Size( 360, 176 );
            ( (System.ComponentModel.ISupportInitialize)( this.picResult ) ).EndInit();
            this.ResumeLayout( false );
        }
    }
}
