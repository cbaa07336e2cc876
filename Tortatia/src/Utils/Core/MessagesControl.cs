/*
 * Shows messages in a read-only two-column grid of type image and title. The grid is refilled on
 * demand from the shared message manager or from any given sequence.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Foundation;

namespace Utils.Core
{
	/// <summary>
	/// Grid that lists the collected messages.
	/// </summary>
	public class MessagesControl : System.Windows.Forms.UserControl
	{
        private IContainer components;
        private DataGridViewTextBoxColumn MessageColumn;
        private DataGridViewImageColumn TypeColumn;
        private DataGridView dataGridView;

		public MessagesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // Runs after InitializeComponent so the grid and its columns exist to be translated.
            Foundation.GlobalizationUI.Translate(this);
		}

        public void UpdateMessages() {
            UpdateMessages( MessageManager.Instance.GetMessages() );
        }

        /// <summary>
        /// Rebuilds the grid from scratch on each call, so repeated calls do not duplicate rows.
        /// </summary>
        public void UpdateMessages( System.Collections.Generic.IEnumerable<MoDraw.Message> messages ) {
            dataGridView.Rows.Clear();
        
            foreach ( var message in messages ) {
                // A message whose image or row fails is skipped silently, and the remaining
                // messages still show.
                try {
                    dataGridView.Rows.Add( message.GetImage(), message.Title );
                }
                catch ( Exception ) {
                }
            }

            // Recomputes row heights so wrapped message text is fully visible.
            dataGridView.AutoResizeRows();
        }

        private void MessagesControlLoad( object sender, EventArgs e ) {
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridView = new DataGridView();
            TypeColumn = new DataGridViewImageColumn();
            MessageColumn = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(dataGridView)).BeginInit();
            SuspendLayout();
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            TypeColumn,
            MessageColumn});
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.Location = new Point(0, 0);
            dataGridView.Name = "dataGridView";
            dataGridView.ReadOnly = true;
            dataGridView.Size = new Size(759, 176);
            dataGridView.TabIndex = 0;
            // 
            // TypeColumn
            // 
            TypeColumn.HeaderText = "Type";
            TypeColumn.Name = "TypeColumn";
            TypeColumn.ReadOnly = true;
            TypeColumn.Width = 50;
            // 
            // MessageColumn
            // 
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            MessageColumn.DefaultCellStyle = dataGridViewCellStyle2;
            MessageColumn.HeaderText = "Message";
            MessageColumn.Name = "MessageColumn";
            MessageColumn.ReadOnly = true;
            MessageColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            MessageColumn.Width = 600;
            // 
            // MessagesControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dataGridView);
            Name = "MessagesControl";
            Size = new Size(759, 176);
            Load += new EventHandler(MessagesControlLoad);
            ((System.ComponentModel.ISupportInitialize)(dataGridView)).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
