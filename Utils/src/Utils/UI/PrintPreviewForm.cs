/*
 * Shows a print preview of a PrintDocument, with buttons to page through it and to print it. It
 * tracks the page count by hooking the document's print events. Each preview or print pass resets
 * the count, counts every rendered page and then refreshes the "Page x / y" label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Foundation;

namespace Utils.UI;

public class PrintPreviewForm : Form
{
    private PrintDocument mDocument;

    private IContainer components;
    private ToolStripButton nextToolStripButton;
    private ToolStripButton prevToolStripButton;
    private PrintPreviewControl printPreviewControl;
    private ToolStripLabel pagesToolStripLabel;
    private ToolStripButton printToolStripButton;
    private ToolStrip toolStrip1;

    public PrintPreviewForm()
    {
        InitializeComponent();
        GlobalizationUI.Translate(this);
    }

    public PrintDocument Document
    {
        set
        {
            mDocument = value;
            printPreviewControl.Document = mDocument;
            // The preview starts again at the first page for each new document.
            printPreviewControl.StartPage = 0;

            mDocument.BeginPrint += (a, b) =>
            {
                TotalPage = 0;
            };

            mDocument.PrintPage += (a, b) =>
            {
                TotalPage++;
            };

            mDocument.EndPrint += (a, b) =>
            {
                RefreshPages();
            };
        }
    }

    private void NextToolStripButtonClick(object sender, EventArgs e)
    {
        printPreviewControl.StartPage++;
    }

    private void PrevToolStripButtonClick(object sender, EventArgs e)
    {
        // Page numbers are zero-based, so the lower bound is 0.
        if (printPreviewControl.StartPage > 0)
        {
            printPreviewControl.StartPage--;
        }
    }

    private void PrintPreviewControlStartPageChanged(object sender, EventArgs e)
    {
        RefreshPages();
    }

    private void PrintToolStripButtonClick(object sender, EventArgs e)
    {
        var dialog = new PrintDialog();

        dialog.Document = mDocument;

        if (dialog.ShowDialog() == DialogResult.OK)
        {
            // Printing runs the document again, so its page events count TotalPage again.
            mDocument.Print();
        }
    }

    private void RefreshPages()
    {
        // StartPage is zero-based, so the label adds one. For example, the first of three pages
        // shows "Page 1 / 3".
        pagesToolStripLabel.Text = "Page " + (printPreviewControl.StartPage + 1).ToString() + " / " + TotalPage.ToString();
    }

    private int TotalPage;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(PrintPreviewForm));
        toolStrip1 = new ToolStrip();
        printToolStripButton = new ToolStripButton();
        nextToolStripButton = new ToolStripButton();
        pagesToolStripLabel = new ToolStripLabel();
        prevToolStripButton = new ToolStripButton();
        printPreviewControl = new PrintPreviewControl();
        toolStrip1.SuspendLayout();
        SuspendLayout();
        //
        // toolStrip1
        //
        toolStrip1.Items.AddRange(new ToolStripItem[] { printToolStripButton, nextToolStripButton, pagesToolStripLabel, prevToolStripButton });
        toolStrip1.Location = new Point(0, 0);
        toolStrip1.Name = "toolStrip1";
        toolStrip1.Size = new Size(603, 25);
        toolStrip1.TabIndex = 0;
        toolStrip1.Text = "toolStrip1";
        //
        // printToolStripButton
        //
        printToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        printToolStripButton.Image = (Image)resources.GetObject("printToolStripButton.Image");
        printToolStripButton.ImageTransparentColor = Color.Magenta;
        printToolStripButton.Name = "printToolStripButton";
        printToolStripButton.Size = new Size(23, 22);
        printToolStripButton.Text = "Print";
        printToolStripButton.Click += PrintToolStripButtonClick;
        //
        // nextToolStripButton
        //
        nextToolStripButton.Alignment = ToolStripItemAlignment.Right;
        nextToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        nextToolStripButton.Image = (Image)resources.GetObject("nextToolStripButton.Image");
        nextToolStripButton.ImageTransparentColor = Color.Silver;
        nextToolStripButton.Name = "nextToolStripButton";
        nextToolStripButton.Size = new Size(23, 22);
        nextToolStripButton.Text = "Next Page";
        nextToolStripButton.Click += NextToolStripButtonClick;
        //
        // pagesToolStripLabel
        //
        pagesToolStripLabel.Alignment = ToolStripItemAlignment.Right;
        pagesToolStripLabel.Name = "pagesToolStripLabel";
        pagesToolStripLabel.Size = new Size(53, 22);
        pagesToolStripLabel.Text = "Page 0/0";
        //
        // prevToolStripButton
        //
        prevToolStripButton.Alignment = ToolStripItemAlignment.Right;
        prevToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        prevToolStripButton.Image = (Image)resources.GetObject("prevToolStripButton.Image");
        prevToolStripButton.ImageTransparentColor = Color.Silver;
        prevToolStripButton.Name = "prevToolStripButton";
        prevToolStripButton.Size = new Size(23, 22);
        prevToolStripButton.Text = "Previous Page";
        prevToolStripButton.Click += PrevToolStripButtonClick;
        //
        // printPreviewControl
        //
        printPreviewControl.Dock = DockStyle.Fill;
        printPreviewControl.Location = new Point(0, 25);
        printPreviewControl.Name = "printPreviewControl";
        printPreviewControl.Size = new Size(603, 493);
        printPreviewControl.TabIndex = 1;
        printPreviewControl.StartPageChanged += PrintPreviewControlStartPageChanged;
        //
        // PrintPreviewForm
        //
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(603, 518);
        Controls.Add(printPreviewControl);
        Controls.Add(toolStrip1);
        Icon = (Icon)resources.GetObject("$this.Icon");
        Name = "PrintPreviewForm";
        Text = "Print Preview";
        WindowState = FormWindowState.Maximized;
        toolStrip1.ResumeLayout(false);
        toolStrip1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
