/*
 * Shows text messages in a modal dialog, one message per row of a read-only grid. A single static
 * Instance holds the NoShow switch and the Shown flag, while each dialog actually displayed is a
 * new form built by ShowMessages. ShowOnce pulls popup message titles from MessageManager and sets
 * Shown only if at least one was displayed. ShowMessage shows a single string unless the session
 * is non-interactive or NoShow is set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Foundation;
using Foundation.Windows;
using MoDraw;
using Utils.Core;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;

namespace Utils.UI {
    public class MessageForm : Form {
        /// <summary>
        /// Only its NoShow and Shown fields are used by the static methods here.
        /// </summary>
        public static readonly MessageForm Instance = new MessageForm();

        /// <summary>
        /// Set only after a dialog has actually been shown. Reset clears it so that ShowOnce can
        /// show again.
        /// </summary>
        private bool Shown;
        /// <summary>
        /// When true, ShowOnce and ShowMessage return without showing anything; ShowMessage checks
        /// it on Instance.
        /// </summary>
        public bool NoShow;

        private IContainer components;
        private DataGridViewTextBoxColumn Column1;
        private DataGridView dataGridView;
        private Panel panel1;
        private Button closeButton;
        private Label titleLabel;

        /// <summary>
        /// Private, so the only forms are Instance and those that ShowMessages creates.
        /// </summary>
        private MessageForm() {
            InitializeComponent();
        }

        public void Reset() {
            Shown = false;
        }

        /// <summary>
        /// Shows popup messages at most once between Reset calls. If no popup message exists,
        /// nothing is shown and the next call tries again.
        /// </summary>
        public void ShowOnce() {
            if ( NoShow ) {
                return;
            }

            if ( Shown ) {
                return;
            }

            if ( Show() ) {
                Shown = true;
            }
        }

        /// <summary>
        /// Each message becomes one row in the single fill-width column, and the default cell style
        /// wraps long text.
        /// </summary>
        private void AddMessage( string message ) {
            dataGridView.Rows.Add( message );
        }

        public static void ShowMessage( string message ) {
            // No modal dialog is opened in a non-interactive session.
            if ( UIService.UserInteractive == false || Instance.NoShow) {
                return;
            }

            ShowMessages( new List<string> { message } );
        }

        private static bool Show() {
            // Only each popup message's Title is shown, so three popup messages give three rows.
            return ShowMessages( MessageManager.Instance.GetPopupMessages().Select( x => x.Title ) );
        }

        private static bool ShowMessages( IEnumerable<string> messages ) {
            // Every call builds a new form. Instance's own grid is never filled here; Instance
            // keeps only NoShow and Shown.
            var messageForm = new MessageForm();

            foreach ( var message in messages ) {
                messageForm.AddMessage( message );
            }

            // An empty message list opens no dialog and returns false, so ShowOnce leaves Shown
            // unset.
            if ( messageForm.dataGridView.Rows.Count == 0 ) {
                return false;
            }

            // Blocks until the dialog closes, for example when the Close button returns
            // DialogResult.OK.
            messageForm.ShowDialog();
            return true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            titleLabel = new Label();
            closeButton = new Button();
            panel1 = new Panel();
            dataGridView = new DataGridView();
            Column1 = new DataGridViewTextBoxColumn();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridView)).BeginInit();
            SuspendLayout();
            // 
            // titleLabel
            // 
            titleLabel.BackColor = SystemColors.Info;
            titleLabel.Font = new Font("Arial", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            titleLabel.Location = new System.Drawing.Point(-2, 0);
            titleLabel.Name = "titleLabel";
            titleLabel.Size = new System.Drawing.Size(327, 41);
            titleLabel.TabIndex = 5;
            titleLabel.Text = "Messages";
            titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // closeButton
            // 
            closeButton.DialogResult = DialogResult.OK;
            closeButton.Location = new System.Drawing.Point(268, 261);
            closeButton.Name = "closeButton";
            closeButton.Size = new System.Drawing.Size(82, 26);
            closeButton.TabIndex = 3;
            closeButton.Text = "Close";
            closeButton.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.Info;
            panel1.BorderStyle = BorderStyle.Fixed3D;
            panel1.Controls.Add(dataGridView);
            panel1.Controls.Add(titleLabel);
            panel1.Location = new System.Drawing.Point(12, 12);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(338, 243);
            panel1.TabIndex = 2;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridView.BackgroundColor = SystemColors.Info;
            dataGridView.BorderStyle = BorderStyle.None;
            dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.ColumnHeadersVisible = false;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            Column1});
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Info;
            dataGridViewCellStyle1.Font = new Font("Arial", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Info;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            dataGridView.Location = new System.Drawing.Point(3, 42);
            dataGridView.Name = "dataGridView";
            dataGridView.ReadOnly = true;
            dataGridView.RowHeadersVisible = false;
            dataGridView.Size = new System.Drawing.Size(328, 194);
            dataGridView.TabIndex = 4;
            // 
            // Column1
            // 
            Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column1.HeaderText = "Column1";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            // 
            // MessageForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(360, 297);
            Controls.Add(closeButton);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "MessageForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Messages";
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dataGridView)).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }

}
