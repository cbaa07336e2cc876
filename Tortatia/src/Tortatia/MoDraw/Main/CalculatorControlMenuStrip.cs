/*
 * Builds the WinForms command bar for a CalculatorControl and keeps each item in a field so its
 * enabled and visible state can be changed later. InitializeComponents creates the Print, Preview
 * and Export drop-downs and, through InitializeMenuInvoice, the Invoice drop-down. CreateToolStrip
 * then creates the plain buttons and the internal tools drop-down and puts everything into one
 * ToolStrip. Every click goes to a handler method on the parent control, so this class only
 * handles layout. UpdateUI takes permission flags and enables, disables, shows or hides items; it
 * reads fields set by both builders, so both must run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Foundation;
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Main
{
    public class CalculatorControlMenuStrip
    {
        /// <summary>
        /// These item references are kept as fields so UpdateUI and the parent can change the items
        /// after construction. InitializeComponents and InitializeMenuInvoice set the menu and
        /// drop-down fields, and CreateToolStrip sets the plain buttons and ToolStripButtonMoTools;
        /// every field is null until its builder runs.
        /// </summary>
        internal ToolStripButton DifferenceToolStripButton;
        internal ToolStripMenuItem PreviewPricingSummaryWOPricesToolStripMenuItem;
        internal ToolStripMenuItem PrintPricingSummaryWOPricesToolStripMenuItem;
        internal ToolStripMenuItem PrintPricingSummaryToolStripMenuItem;
        internal ToolStripMenuItem PreviewPricingSummaryToolStripMenuItem;
        internal ToolStripMenuItem PrintPricingSystemToolStripMenuItem;
        internal ToolStripMenuItem PreviewPricingSystemToolStripMenuItem;
        internal ToolStripMenuItem PreviewPricingProductLineToolStripMenuItem;
        internal ToolStripMenuItem PrintPricingProductLineToolStripMenuItem;
        internal ToolStripMenuItem PrintPricingRoomToolStripMenuItem;
        internal ToolStripMenuItem PreviewPricingRoomToolStripMenuItem;
        internal ToolStripMenuItem PreviewElectricalOptionsToolStripMenuItem1;
        internal ToolStripMenuItem PrintElectricalOptionsToolStripMenuItem;
        internal ToolStripMenuItem PrintElectricalOptionsPricesToolStripMenuItem;
        internal ToolStripMenuItem PreviewElectricalOptionsPricesToolStripMenuItem;
        internal ToolStripButton ToolStripButtonUnDelete;
        internal ToolStripDropDownButton ToolStripButtonMoTools;
        internal ToolStripButton ToolStripButtonEditComment;
        internal ToolStripButton ToolStripButtonInsertComment;
        internal ToolStripMenuItem ExportTextToolStripMenuItem;
        internal ToolStripMenuItem PrintPricingToolStripMenuItem;
        internal ToolStripMenuItem PrintMaterialsToolStripMenuItem;
        internal ToolStripMenuItem PrintCustomerToolStripMenuItem;
        internal ToolStripMenuItem PreviewPricingToolStripMenuItem;
        internal ToolStripMenuItem PreviewMaterialsToolStripMenuItem;
        internal ToolStripMenuItem PreviewCustomerToolStripMenuItem;
        internal ToolStripDropDownButton PreviewDropDownMenu;
        internal ToolStripDropDownButton ToolStripDropDownButtonExport;
        internal ToolStripDropDownButton PrintDropDownMenu;
        internal ToolStripButton ToolStripButtonDown;
        internal ToolStripButton ToolStripButtonUp;
        internal ToolStripButton ToolStripButtonSave;
        internal ToolStripButton ToolStripButtonDelete;
        internal ToolStripButton ToolStripButtonColor;
        internal ToolStripButton ToolStripButtonInsert;
        internal ToolStripButton ToolStripButtonChangeProduct;
        internal ToolStripButton ToolStripButtonFind;
        internal ToolStripButton ToolStripButtonAdd;
        internal ToolStripButton ToolStripBuild;
        internal ToolStripButton ToolStripButtonRemove;
        internal ToolStripMenuItem PreviewSafeRakOptionsToolStripMenuItem;
        internal ToolStripMenuItem PrintSafeRakOptionsToolStripMenuItem;
        internal ToolStripMenuItem ExportExcelToolStripMenuItem;
        internal ToolStripMenuItem ExportPricingPerSystemToolStripMenuItem;
        internal ToolStripDropDownButton ToolStripDropDownButtonInvoice;
        /// <summary>
        /// The GSA and TXMAS groups each hold a parent item and three child entries; UpdateUI shows
        /// both parents from the same hasGSA flag.
        /// </summary>
        internal ToolStripMenuItem GSA2ToolStripMenuItem;
        internal ToolStripMenuItem GSA2ConfigureToolStripMenuItem;
        internal ToolStripMenuItem GSA2CustomerCopyToolStripMenuItem;
        internal ToolStripMenuItem GSA2DealerCopyToolStripMenuItem;
        internal ToolStripMenuItem TXMASToolStripMenuItem;
        internal ToolStripMenuItem TXMASConfigureToolStripMenuItem;
        internal ToolStripMenuItem TXMASCustomerCopyToolStripMenuItem;
        internal ToolStripMenuItem TXMASDealerCopyToolStripMenuItem;

        /// <summary>
        /// Supplies the font, the resource lookup and every click handler wired here. The
        /// constructor sets it once and it is never replaced; there is no null check, so a null
        /// parent only fails later, when InitializeComponents or CreateToolStrip first reads it.
        /// </summary>
        internal CalculatorControl Parent { get; }

        /// <summary>
        /// Stores the parent only; no items exist until InitializeComponents and CreateToolStrip
        /// are called.
        /// </summary>
        public CalculatorControlMenuStrip(CalculatorControl parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// Creates the Print, Preview and Export drop-downs, then the Invoice drop-down. It must
        /// run before CreateToolStrip, which adds these four drop-down fields to the strip, and
        /// before UpdateUI, which sets properties on their items.
        /// </summary>
        internal void InitializeComponents()
        {
            // The bold font marks Pricing as the main entry; the new Font is built from the
            // parent's font, so only the style changes and the family and size stay the same.
            PrintPricingToolStripMenuItem = CreateMenuItem(
                "Pricing ...",
                Parent.PrintPricingToolStripMenuItemClick,
                new Font(Parent.Font, FontStyle.Bold));

            PrintPricingSummaryToolStripMenuItem = CreateMenuItem(
                "Pricing Summary ...",
                Parent.PrintPricingSummaryToolStripMenuItemClick);

            PrintPricingSummaryWOPricesToolStripMenuItem = CreateMenuItem(
                "Pricing Summary (without prices) ...",
                Parent.PrintPricingSummaryWoPricesToolStripMenuItemClick);

            PrintPricingProductLineToolStripMenuItem = CreateMenuItem(
                "Pricing per Family of Products ...",
                Parent.PrintPricingProductLineToolStripMenuItemClick);

            PrintMaterialsToolStripMenuItem = CreateMenuItem(
                "Materials ...",
                Parent.PrintMaterialsToolStripMenuItemClick);

            PrintCustomerToolStripMenuItem = CreateMenuItem(
                "Customer ...",
                Parent.PrintCustomerToolStripMenuItemClick);

            PrintPricingRoomToolStripMenuItem = CreateMenuItem(
                "Pricing / Room ...",
                Parent.PrintPricingRoomToolStripMenuItemClick);

            PrintPricingSystemToolStripMenuItem = CreateMenuItem(
                "Pricing / System ...",
                Parent.PrintPricingSystemToolStripMenuItemClick);

            PrintElectricalOptionsPricesToolStripMenuItem = CreateMenuItem(
                "Electrical Options Prices ...",
                Parent.PrintElectricalOptionsPricesToolStripMenuItemClick);

            PrintElectricalOptionsToolStripMenuItem = CreateMenuItem(
                "Electrical Options ...",
                Parent.PrintElectricalOptionsToolStripMenuItemClick);

            PrintSafeRakOptionsToolStripMenuItem = CreateMenuItem(
                "SAFERAK® Options ...",
                Parent.PrintSafeRakOptionsToolStripMenuItem_Click);

            // Items appear in the order passed. Each separator is a new instance because a
            // ToolStripItem belongs to one owner collection at a time; for the same reason Print
            // and Preview each get their own menu items instead of sharing one set.
            PrintDropDownMenu = CreateDropDownButton(
                "Print",
                GetImage("printDropDownMenu.Image"),
                PrintPricingToolStripMenuItem,
                PrintPricingSummaryToolStripMenuItem,
                PrintPricingSummaryWOPricesToolStripMenuItem,
                new ToolStripSeparator(),
                PrintPricingProductLineToolStripMenuItem,
                PrintMaterialsToolStripMenuItem,
                PrintCustomerToolStripMenuItem,
                new ToolStripSeparator(),
                PrintPricingRoomToolStripMenuItem,
                PrintPricingSystemToolStripMenuItem,
                new ToolStripSeparator(),
                PrintElectricalOptionsPricesToolStripMenuItem,
                PrintElectricalOptionsToolStripMenuItem,
                new ToolStripSeparator(),
                PrintSafeRakOptionsToolStripMenuItem);

            // The Preview entries mirror the Print entries one for one, in the same order with
            // separators in the same places, and UpdateUI gives each pair the same visibility
            // rule; an entry added to only one menu breaks that match.
            PreviewPricingToolStripMenuItem = CreateMenuItem(
                "Pricing ...",
                Parent.PrintPreviewPricingToolStripMenuItemClick,
                new Font(Parent.Font, FontStyle.Bold));

            PreviewPricingSummaryToolStripMenuItem = CreateMenuItem(
                "Pricing Summary ...",
                Parent.PreviewPricingSummaryToolStripMenuItemClick);

            PreviewPricingSummaryWOPricesToolStripMenuItem = CreateMenuItem(
                "Pricing Summary (without prices) ...",
                Parent.PreviewPricingSummaryWoPricesToolStripMenuItemClick);

            PreviewPricingProductLineToolStripMenuItem = CreateMenuItem(
                "Pricing per Family of Products ...",
                Parent.PreviewPricingProductLineToolStripMenuItemClick);

            PreviewMaterialsToolStripMenuItem = CreateMenuItem(
                "Materials ...",
                Parent.PrintPreviewMaterialsToolStripMenuItemClick);

            PreviewCustomerToolStripMenuItem = CreateMenuItem(
                "Customer ...",
                Parent.PrintPreviewCustomerToolStripMenuItemClick);

            PreviewPricingRoomToolStripMenuItem = CreateMenuItem(
                "Pricing / Room ...",
                Parent.PreviewPricingRoomToolStripMenuItemClick);

            PreviewPricingSystemToolStripMenuItem = CreateMenuItem(
                "Pricing / System ...",
                Parent.PreviewPricingSystemToolStripMenuItemClick);

            PreviewElectricalOptionsPricesToolStripMenuItem = CreateMenuItem(
                "Electrical Options Prices ...",
                Parent.PreviewElectricalOptionsPricesToolStripMenuItemClick);

            PreviewElectricalOptionsToolStripMenuItem1 = CreateMenuItem(
                "Electrical Options ...",
                Parent.PreviewElectricalOptionsToolStripMenuItem1Click);

            PreviewSafeRakOptionsToolStripMenuItem = CreateMenuItem(
                "SAFERAK® Options ...",
                Parent.PreviewSafeRakOptionsToolStripMenuItem_Click);

            PreviewDropDownMenu = CreateDropDownButton(
                "Preview",
                GetImage("previewDropDownMenu.Image"),
                PreviewPricingToolStripMenuItem,
                PreviewPricingSummaryToolStripMenuItem,
                PreviewPricingSummaryWOPricesToolStripMenuItem,
                new ToolStripSeparator(),
                PreviewPricingProductLineToolStripMenuItem,
                PreviewMaterialsToolStripMenuItem,
                PreviewCustomerToolStripMenuItem,
                new ToolStripSeparator(),
                PreviewPricingRoomToolStripMenuItem,
                PreviewPricingSystemToolStripMenuItem,
                new ToolStripSeparator(),
                PreviewElectricalOptionsPricesToolStripMenuItem,
                PreviewElectricalOptionsToolStripMenuItem1,
                new ToolStripSeparator(),
                PreviewSafeRakOptionsToolStripMenuItem);

            // The image is passed by name because it is the fourth optional parameter and font is
            // left at null.
            ExportTextToolStripMenuItem = CreateMenuItem(
                "Text ...",
                Parent.ExportTextToolStripMenuItemClick,
                image: GetImage("exportTextToolStripMenuItem.Image"));

            ExportExcelToolStripMenuItem = CreateMenuItem(
                "Excel ...",
                Parent.ExportExcelToolStripMenuItemClick,
                image: GetImage("exportExcelToolStripMenuItem.Image"));

            // This item takes its image straight from MoDrawResources, while the other two export
            // entries use the parent's resource lookup.
            ExportPricingPerSystemToolStripMenuItem = CreateMenuItem(
                "Pricing / System ...",
                Parent.ExportPricingPerSystemClick,
                image: MoDrawResources.document_excel);

            ToolStripDropDownButtonExport = CreateDropDownButton(
                "Export",
                GetImage("toolStripDropDownButtonExport.Image"),
                ExportTextToolStripMenuItem,
                ExportExcelToolStripMenuItem,
                new ToolStripSeparator(),
                ExportPricingPerSystemToolStripMenuItem);

            // Called last so the Invoice drop-down is built in the same pass; CreateToolStrip
            // reads ToolStripDropDownButtonInvoice and needs it set.
            InitializeMenuInvoice();
        }

        /// <summary>
        /// Builds the Invoice drop-down with two submenus, GSA and TXMAS, each holding Configure, a
        /// separator, and the distributor and customer copies.
        /// </summary>
        private void InitializeMenuInvoice()
        {
            // Each image is looked up once and kept in a local for the GSA submenu; the TXMAS
            // items are created without images.
            var gsaImage = GetImage("gsaToolStripMenuItem.Image");
            var gsaConfigureImage = GetImage("gsaConfigureToolStripMenuItem.Image");
            var dealerCopyImage = GetImage("dealerCopyToolStripMenuItem.Image");
            var customerCopyImage = GetImage("customerCopyToolStripMenuItem.Image");

            GSA2ConfigureToolStripMenuItem = CreateMenuItem(
                "Configure ...",
                Parent.GSA2ConfigureClick,
                image: gsaConfigureImage);

            GSA2DealerCopyToolStripMenuItem = CreateMenuItem(
                "Distributor Copy ...",
                Parent.GSA2DealerCopyClick,
                image: dealerCopyImage);

            GSA2CustomerCopyToolStripMenuItem = CreateMenuItem(
                "Customer Copy ...",
                Parent.GSA2CustomerCopyClick,
                image: customerCopyImage);

            // Created hidden and with no click handler, so it only opens its submenu; it stays
            // hidden until UpdateUI runs with hasGSA true. TXMAS is visible from creation until
            // UpdateUI sets it.
            GSA2ToolStripMenuItem = CreateMenuItem(
                "GSA",
                image: gsaImage.WithNewBadge(),
                visible: false);

            GSA2ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                GSA2ConfigureToolStripMenuItem,
                new ToolStripSeparator(),
                GSA2DealerCopyToolStripMenuItem,
                GSA2CustomerCopyToolStripMenuItem,
            });

            TXMASConfigureToolStripMenuItem = CreateMenuItem(
                "Configure ...",
                Parent.TxMasConfigureToolStripMenuItemClick);

            TXMASDealerCopyToolStripMenuItem = CreateMenuItem(
                "Distributor Copy ...",
                Parent.TxMasDealerCopyToolStripMenuItem1Click);

            TXMASCustomerCopyToolStripMenuItem = CreateMenuItem(
                "Customer Copy ...",
                Parent.TxMasCustomerCopyToolStripMenuItem1Click);

            TXMASToolStripMenuItem = CreateMenuItem("TXMAS");

            TXMASToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                TXMASConfigureToolStripMenuItem,
                new ToolStripSeparator(),
                TXMASDealerCopyToolStripMenuItem,
                TXMASCustomerCopyToolStripMenuItem,
            });

            // Built directly instead of through CreateDropDownButton, which sets no DisplayStyle;
            // here it is ImageAndText, and the image goes through WithNewBadge as the GSA item's
            // does.
            ToolStripDropDownButtonInvoice = new ToolStripDropDownButton
            {
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                Image = MoDrawResources.document_invoice.WithNewBadge(),
                ImageTransparentColor = Color.Magenta,
                Text = "Invoice",
            };

            ToolStripDropDownButtonInvoice.DropDownItems.AddRange(new ToolStripItem[]
            {
                GSA2ToolStripMenuItem,
                TXMASToolStripMenuItem,
            });
        }

        /// <summary>
        /// Creates the plain buttons and the internal tools drop-down, then adds them and the
        /// drop-downs from InitializeComponents to a new ToolStrip in display order. Each call
        /// creates new buttons and overwrites the button fields, so UpdateUI only affects the strip
        /// from the latest call.
        /// </summary>
        public ToolStrip CreateToolStrip()
        {
            var toolStripMain = new ToolStrip();
            ToolStripButtonMoTools = CreateMoToolsToolStrip();

            // Build and most edit buttons pass a null image, which CreateToolStripButton turns
            // into a text-only button. Save, Up, Down and Review Changes get images from the
            // parent's GetImage, a different method from this class's private GetImage.
            ToolStripBuild = CreateToolStripButton(
                "Build",
                null,
                Parent.ToolStripBuildClick,
                new Font(Parent.Font, FontStyle.Bold));

            ToolStripButtonSave = CreateToolStripButton(
                "Save",
                Parent.GetImage("toolStripButtonSave.Image"),
                Parent.ToolStripButtonSaveClick);

            ToolStripButtonAdd = CreateToolStripButton(
                "Add",
                null,
                Parent.ToolStripAddClick);

            ToolStripButtonInsert = CreateToolStripButton(
                "Insert",
                null,
                Parent.ToolStripInsertClick);

            ToolStripButtonChangeProduct = CreateToolStripButton(
                "Edit Product...".GetText(),
                null,
                Parent.ToolStripChangeProductClick);

            ToolStripButtonFind = CreateToolStripButton(
                "Find...".GetText(),
                null,
                Parent.ToolStripFindClick);

            // Set after creation because CreateToolStripButton copies the button text into
            // ToolTipText; this replaces that default with a hint that names the shortcut.
            ToolStripButtonFind.ToolTipText = "Find ... (Ctrl+F)".GetText();

            ToolStripButtonDelete = CreateToolStripButton(
                "Delete",
                null,
                Parent.ToolStripDeleteClick);

            ToolStripButtonRemove = CreateToolStripButton(
                "Remove",
                null,
                Parent.ToolStripButtonRemove_Click);

            ToolStripButtonUnDelete = CreateToolStripButton(
                "Un/Delete",
                null,
                Parent.ToolStripButtonUnDeleteClick);

            ToolStripButtonColor = CreateToolStripButton(
                "Set Color",
                null,
                Parent.ToolStripColorClick);

            ToolStripButtonInsertComment = CreateToolStripButton(
                "Insert Comment",
                null,
                Parent.ToolStripButtonInsertCommentClick);

            ToolStripButtonEditComment = CreateToolStripButton(
                "Edit Comment",
                null,
                Parent.ToolStripButtonEditCommentClick);

            ToolStripButtonUp = CreateToolStripButton(
                "Up",
                Parent.GetImage("toolStripButtonUp.Image"),
                Parent.ToolStripUpClick);

            ToolStripButtonDown = CreateToolStripButton(
                "Down",
                Parent.GetImage("toolStripButtonDown.Image"),
                Parent.ToolStripDownClick);

            DifferenceToolStripButton = CreateToolStripButton(
                "Review Changes",
                Parent.GetImage("differenceToolStripButton.Image"),
                Parent.DifferenceToolStripButtonClick);

            // Separators split the strip into groups: build, save, line editing, undelete and
            // color, comments, ordering, print and preview, then export, invoice and review, then
            // internal tools.
            toolStripMain.Items.Add(ToolStripBuild);
            toolStripMain.Items.Add(new ToolStripSeparator());
            toolStripMain.Items.Add(ToolStripButtonSave);
            toolStripMain.Items.Add(new ToolStripSeparator());
            toolStripMain.Items.Add(ToolStripButtonAdd);
            toolStripMain.Items.Add(ToolStripButtonInsert);
            toolStripMain.Items.Add(ToolStripButtonChangeProduct);
            toolStripMain.Items.Add(ToolStripButtonFind);
            toolStripMain.Items.Add(ToolStripButtonDelete);
            toolStripMain.Items.Add(ToolStripButtonRemove);
            toolStripMain.Items.Add(new ToolStripSeparator());
            toolStripMain.Items.Add(ToolStripButtonUnDelete);

            // The color button is always created and UpdateUI always sets its Enabled state, but
            // it only goes on the strip when MoClientAccess.HasColorManagement is true while the
            // strip is built; a later change to that flag neither adds nor removes it.
            if (MoClientAccess.HasColorManagement)
            {
                toolStripMain.Items.Add(ToolStripButtonColor);
                toolStripMain.Items.Add(new ToolStripSeparator());
            }

            toolStripMain.Items.Add(new ToolStripSeparator());
            toolStripMain.Items.Add(ToolStripButtonInsertComment);
            toolStripMain.Items.Add(ToolStripButtonEditComment);
            toolStripMain.Items.Add(new ToolStripSeparator());
            toolStripMain.Items.Add(ToolStripButtonUp);
            toolStripMain.Items.Add(ToolStripButtonDown);
            toolStripMain.Items.Add(new ToolStripSeparator());
            // These four drop-downs come from InitializeComponents; if it has not run, the fields
            // are still null here.
            toolStripMain.Items.Add(PrintDropDownMenu);
            toolStripMain.Items.Add(PreviewDropDownMenu);
            toolStripMain.Items.Add(new ToolStripSeparator());
            toolStripMain.Items.Add(ToolStripDropDownButtonExport);
            toolStripMain.Items.Add(ToolStripDropDownButtonInvoice);
            toolStripMain.Items.Add(DifferenceToolStripButton);
            toolStripMain.Items.Add(new ToolStripSeparator());
            toolStripMain.Items.Add(ToolStripButtonMoTools);

            // PerformLayout lays out the added items once before the strip is returned for the
            // caller to place.
            toolStripMain.ResumeLayout(false);
            toolStripMain.PerformLayout();

            return toolStripMain;
        }

        /// <summary>
        /// Builds the internal tools drop-down from three items whose lambdas ignore sender and
        /// event arguments and call parameterless methods on the parent. UpdateUI later decides its
        /// visibility from MoClientAccess.IsTortatia() and its Enabled state from canEditBOM.
        /// </summary>
        private ToolStripDropDownButton CreateMoToolsToolStrip()
        {
            var updateSelected = CreateMenuItem(
                "Update Selected Lines",
                (object sender, EventArgs e) => Parent.MoToolsUpdateSelected());

            var updateExp = CreateMenuItem(
                "Update Expiration Date ...",
                (sender, e) => Parent.UpdateExpirationDate());

            var freightRequests = CreateMenuItem(
                "Show Freight Requests ...",
                (sender, e) => Parent.ShowFreightRequests());

            return CreateDropDownButton(
                "Internal Tools",
                MoDrawResources.toolbox,
                updateSelected,
                new ToolStripSeparator(),
                updateExp,
                freightRequests);
        }

        /// <summary>
        /// Looks up a named object in the parent's resources and casts it to Image. A null result
        /// passes through as null; an object that is not an Image throws InvalidCastException at
        /// this cast.
        /// </summary>
        private Image GetImage(string name) => (Image)Parent.resources.GetObject(name);

        /// <summary>
        /// Every argument except text is optional, so the same helper builds clickable entries and
        /// submenu parents such as GSA and TXMAS, which pass no click handler. A null font or image
        /// leaves the item's default in place.
        /// </summary>
        private ToolStripMenuItem CreateMenuItem(string text, EventHandler click = null, Font font = null, Image image = null, bool visible = true)
        {
            var item = new ToolStripMenuItem
            {
                Text = text,
                Visible = visible,
            };

            if (font != null)
            {
                item.Font = font;
            }

            if (image != null)
            {
                item.Image = image;
            }

            if (click != null)
            {
                // The item subscribes a delegate bound to click.Invoke, not click itself, so the
                // registered handler is a different delegate instance and a later Click -= click
                // would not detach it.
                item.Click += click.Invoke;
            }

            return item;
        }

        /// <summary>
        /// Items are added in the order passed, which is the order they are shown, and magenta
        /// pixels in the image are drawn as transparent.
        /// </summary>
        private ToolStripDropDownButton CreateDropDownButton(string text, Image image, params ToolStripItem[] items)
        {
            var button = new ToolStripDropDownButton
            {
                Image = image,
                ImageTransparentColor = Color.Magenta,
                Text = text,
            };
            button.DropDownItems.AddRange(items);
            return button;
        }

        /// <summary>
        /// Unlike CreateMenuItem, this helper requires an action: action.Invoke is evaluated when
        /// the handler is subscribed, so a null action throws NullReferenceException while the
        /// button is being created. The text also becomes the tooltip.
        /// </summary>
        private ToolStripButton CreateToolStripButton(string text, Image image, EventHandler action, Font font = null)
        {
            var button = new ToolStripButton
            {
                DisplayStyle = image is null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText,
                Image = image,
                ImageTransparentColor = Color.Magenta,
                Size = new Size(38, 22),
                Text = text,
                ToolTipText = text,
            };
            if (font != null)
            {
                button.Font = font;
            }
            button.Click += action.Invoke;
            return button;
        }

        /// <summary>
        /// Applies permission flags to items built by InitializeComponents and CreateToolStrip;
        /// both must have run, or the first null field throws NullReferenceException. canEditBOM
        /// sets the enabled state of the editing buttons, canShowPrices and canPrintQuotes set the
        /// visibility of price and quote outputs, and some outputs are always shown.
        /// </summary>
        public void UpdateUI(bool canSaveDocument, bool canEditBOM, bool hasGSA, bool canShowPrices, bool canPrintQuotes)
        {
            this.ToolStripBuild.Enabled = canEditBOM;
            this.ToolStripButtonAdd.Enabled = canEditBOM;
            this.ToolStripButtonSave.Enabled = canSaveDocument;
            this.ToolStripButtonInsert.Enabled = canEditBOM;
            this.ToolStripButtonChangeProduct.Enabled = canEditBOM;
            this.ToolStripButtonEditComment.Enabled = canEditBOM;
            this.ToolStripButtonInsertComment.Enabled = canEditBOM;
            this.ToolStripButtonDelete.Enabled = canEditBOM;
            this.ToolStripButtonUnDelete.Enabled = canEditBOM;
            this.ToolStripButtonColor.Enabled = canEditBOM;
            this.ToolStripButtonRemove.Enabled = canEditBOM;
            this.ToolStripButtonUp.Enabled = canEditBOM;
            this.ToolStripButtonDown.Enabled = canEditBOM;
            // The internal tools drop-down is enabled by canEditBOM but shown only when
            // MoClientAccess.IsTortatia() returns true, so both must hold for it to be usable.
            this.ToolStripButtonMoTools.Enabled = canEditBOM;
            this.ToolStripButtonMoTools.Visible = MoClientAccess.IsTortatia();
            // Remove is the one edit button that is hidden and not just disabled: it shows only
            // when canEditBOM and MoClientAccess.HasRemoveButton are both true.
            this.ToolStripButtonRemove.Visible = canEditBOM && MoClientAccess.HasRemoveButton;

            // For example, with canPrintQuotes true and canShowPrices false, Pricing, Pricing per
            // Family and Customer stay visible and Pricing Summary, Room, System and Electrical
            // Options Prices are hidden. The entries set to true here, such as Pricing Summary
            // without prices and Materials, always show.
            this.PrintPricingToolStripMenuItem.Visible = canPrintQuotes;
            this.PrintPricingSummaryToolStripMenuItem.Visible = canShowPrices;
            this.PrintPricingSummaryWOPricesToolStripMenuItem.Visible = true;
            this.PrintPricingProductLineToolStripMenuItem.Visible = canPrintQuotes;
            this.PrintMaterialsToolStripMenuItem.Visible = true;
            this.PrintCustomerToolStripMenuItem.Visible = canPrintQuotes;
            this.PrintPricingRoomToolStripMenuItem.Visible = canShowPrices;
            this.PrintPricingSystemToolStripMenuItem.Visible = canShowPrices;
            this.PrintElectricalOptionsPricesToolStripMenuItem.Visible = canShowPrices;
            this.PrintElectricalOptionsToolStripMenuItem.Visible = true;
            this.PrintSafeRakOptionsToolStripMenuItem.Visible = true;

            this.PreviewPricingToolStripMenuItem.Visible = canPrintQuotes;
            this.PreviewPricingSummaryToolStripMenuItem.Visible = canShowPrices;
            this.PreviewPricingSummaryWOPricesToolStripMenuItem.Visible = true;
            this.PreviewPricingProductLineToolStripMenuItem.Visible = canPrintQuotes;
            this.PreviewMaterialsToolStripMenuItem.Visible = true;
            this.PreviewCustomerToolStripMenuItem.Visible = canPrintQuotes;
            this.PreviewPricingRoomToolStripMenuItem.Visible = canShowPrices;
            this.PreviewPricingSystemToolStripMenuItem.Visible = canShowPrices;
            this.PreviewElectricalOptionsPricesToolStripMenuItem.Visible = canShowPrices;
            this.PreviewElectricalOptionsToolStripMenuItem1.Visible = true;
            this.PreviewSafeRakOptionsToolStripMenuItem.Visible = true;

            // All three Export entries depend on canShowPrices, so when it is false they are
            // hidden while the Export button itself stays on the strip.
            this.ExportTextToolStripMenuItem.Visible = canShowPrices;
            this.ExportExcelToolStripMenuItem.Visible = canShowPrices;
            this.ExportPricingPerSystemToolStripMenuItem.Visible = canShowPrices;

            // GSA and TXMAS both follow hasGSA. Their Configure entries also need canEditBOM,
            // while the copy entries stay enabled. When hasGSA is false the Invoice drop-down
            // remains but both submenus are hidden.
            this.GSA2ToolStripMenuItem.Visible = hasGSA;
            this.GSA2ConfigureToolStripMenuItem.Enabled = canEditBOM;
            this.TXMASToolStripMenuItem.Visible = hasGSA;
            this.TXMASConfigureToolStripMenuItem.Enabled = canEditBOM;
        }
    }
}
