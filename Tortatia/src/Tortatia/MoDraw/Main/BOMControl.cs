/*
 * A WinForms control that shows a project's bill of materials in a grid and turns cell edits back
 * into changes on the Material objects. Each row's Tag holds its Material, and rows are found by
 * reference identity. Sub-materials sit as child rows under their parent. Initialize must run
 * first: it builds the columns and stores their indexes, which every later cell read and write
 * uses. After an edit, the material is updated, its row and ancestor rows are redrawn by
 * UpdateMaterial, the calculator is notified and DataChanged is raised.
 */
using Foundation;
using Foundation.Windows;
using static Foundation.UnitSystem;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.MoNet;
using Utils.Core;
using Utils.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ColumnStyle = Utils.UI.ColumnStyle;

namespace Tortatia.MoDraw.Main
{
	public class BOMControl : UserControl
	{
	    /// <summary>
	    /// Cache of cell styles keyed by font, fore color and back color, so rows with the same
	    /// look share one DataGridViewCellStyle; GetStyle fills it and nothing here removes
	    /// entries.
	    /// </summary>
	    private readonly Dictionary<(Font, Color, Color), DataGridViewCellStyle> Styles = new Dictionary<(Font, Color, Color), DataGridViewCellStyle>();

        /// <summary>
        /// Colors picked by UpdateItemColor from the material state; the deleted pair is also used
        /// for rows whose count is negative.
        /// </summary>
        private readonly Color _addedBackColor = Color.FromArgb(224, 224, 255);
        private readonly Color _addedForeColor = Color.Black;
        private readonly Color _deletedBackColor = Color.FromArgb(255, 224, 224);
        private readonly Color _deletedForeColor = Color.Black;
        private readonly Color _errorBackColor = Color.FromArgb(255, 0, 0);
        private readonly Color _errorForeColor = Color.White;
        private readonly Color _modifiedBackColor = Color.FromArgb(224, 255, 224);
        private readonly Color _modifiedForeColor = Color.Black;

	    /// <summary>
	    /// Built from the control's font in InitializeFonts: italic underline marks CustomEx
	    /// materials, strikeout marks Deleted ones.
	    /// </summary>
	    private Font _customExFont;
        private Font _deletedFont;
        private Font _regularFont;
        private CalculatorControl _calculatorControl;
	    private Project _currentProject;
        /// <summary>
        /// Set at the end of Initialize; until then RefreshProject only sets the discount level and
        /// adds no rows.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Column indexes returned by the table style in Initialize; they address cells and columns
        /// everywhere else and are meaningless before Initialize runs.
        /// </summary>
        private int _indexNum;
        private int _indexSystemName;
        private int _indexQty;
        private int _indexProduct;
        private int _indexDescription;
        private int _indexUnitWeight;
        private int _indexOriginalPrice;
        private int _indexListPrice;
        private int _indexS;
        private int _indexExtPrice;
        private int _indexInstall;
        private int _indexColor;
        private int _indexLine;
        private int _indexDiscount;
        private int _indexHasSteelSurcharge;
        private int _indexSteelSurcharge;
        private int _indexProduct2Id;
        private int _indexProductType;
		/// <summary>
		/// Read by Initialize and UpdateUI for the System column, so a change shows only after
		/// UpdateUI runs again.
		/// </summary>
		public bool ShowSystemName;
        internal DataGridControl materialDataGrid;

        public delegate void DataChangedEventHandler();

        /// <summary>
        /// Raised after a user edit has been applied to a material and its row redrawn.
        /// </summary>
        public event DataChangedEventHandler DataChanged;

	    /// <summary>
	    /// Fonts are derived from the control's Font at construction; a later Font change does not
	    /// rebuild them.
	    /// </summary>
	    public BOMControl()
		{
			InitializeComponent();
			GlobalizationUI.Translate(this);
            InitializeFonts();
		}

        /// <summary>
        /// Adds the material as a top-level row with no parent.
        /// </summary>
        public void AddMaterial(Material material)
        {
            AddMaterial(null, material);
        }

        /// <summary>
        /// Returns null when no row is selected, or when the selected row's Tag is not a Material.
        /// </summary>
        public Material GetSelectedMaterial()
        {
            if (materialDataGrid.GetSelectedItem() == null)
            {
                return null;
            }
            return materialDataGrid.GetSelectedItem().Tag as Material;
        }

        /// <summary>
        /// An entry is null for any selected row whose Tag is not a Material, since the as-cast
        /// yields null.
        /// </summary>
        public List<Material> GetSelectedMaterials()
        {
            var materials = new List<Material>();
            foreach (var o in materialDataGrid.GetSelectedItems())
            {
                materials.Add(o.Tag as Material);
            }
            return materials;
        }

        /// <summary>
        /// Stores the project and calculator, normalizes the BOM, resets the grid and adds the
        /// columns. The order of the Add calls sets the column layout and the saved indexes.
        /// UpdateUI runs before InitializeControl, so rights are already on the columns when the
        /// grid is set up. Rows are added later by RefreshProject.
        /// </summary>
        public void Initialize(Project project, CalculatorControl calculatorControl)
        {
            _calculatorControl = calculatorControl;

            _currentProject = project;
            var tableStyle = materialDataGrid.TableStyle;
            project.BOM.Correct();
            materialDataGrid.Reset();
            _indexNum = tableStyle.AddColumn("#", 50, false);
            _indexSystemName = tableStyle.AddColumn("System", 50, ShowSystemName);
            _indexQty = tableStyle.AddColumn("Qty", 50, false);
            _indexProduct = tableStyle.AddColumnTree("Product", 150, false, true, false);
            _indexDescription = tableStyle.AddColumn("Description", 250, false, false, true);
            _indexUnitWeight = tableStyle.AddColumn("U.Weight", 70, false);
            _indexOriginalPrice = tableStyle.AddColumn("List Price", 80, false);
            _indexListPrice = tableStyle.AddColumn("U.Price", 80, false);
            // The S column offers the fixed codes from CreateSChoices; ModifyProductType maps the
            // chosen code back to a material type.
            _indexS = tableStyle.AddColumnCombo("S", 80, false, CreateSChoices());
            _indexExtPrice = tableStyle.AddColumn("Ext. Price", 80, false);
            _indexInstall = tableStyle.AddColumn("Install", 50, false);
            _indexColor = tableStyle.AddColumn("Color", 100, false);
            _indexLine = tableStyle.AddColumn("Line", 50, false, true, false);
            _indexProductType = tableStyle.AddColumn("Type", 50, false);
            _indexDiscount = tableStyle.AddColumn("Discount", 60, false, true, true);
            _indexHasSteelSurcharge = tableStyle.AddColumnCheckBox("Has Steel Surcharge", 75, false);
            _indexSteelSurcharge = tableStyle.AddColumn("Steel Surcharge", 100, false, true, true);
            // The product choices are fetched from MoClientProxy once, when the columns are built.
            _indexProduct2Id = tableStyle.AddColumnCombo("MoNet Product", 200, false, CreateProduct2Choices());
            UpdateUI();
            materialDataGrid.SetMultiSelect(true);
            materialDataGrid.InitializeControl();
            GlobalizationUI.Translate(materialDataGrid, true);
            _initialized = true;
        }

	    public void CommitEdit()
	    {
	        materialDataGrid.CommitEdit();
	    }

        /// <summary>
        /// Reapplies each column's editability and visibility from the current user's rights, and
        /// can be called again when they change. The #, unit price, extended price, type, discount,
        /// steel surcharge amount and MoNet product columns are never editable here. With color
        /// management enabled, the color column is read-only whatever the BOM rights are.
        /// </summary>
        public void UpdateUI()
        {
            bool isAdmin = MoClientAccess.IsAdministrator;
            bool showPrices = MoClientAccess.CanShowPrices();
            bool canEditBom = MoClientAccess.CanEditBOM();
            bool canEditBomAdvanced = MoClientAccess.CanEditBOMAdvanced();
            UpdateRights(_indexNum, false, true);
            UpdateRights(_indexSystemName, false, ShowSystemName);
            UpdateRights(_indexQty, canEditBom, true);
            UpdateRights(_indexProduct, canEditBom, true);
            UpdateRights(_indexDescription, canEditBomAdvanced, true);
            UpdateRights(_indexUnitWeight, canEditBomAdvanced, true);
            UpdateRights(_indexOriginalPrice, canEditBomAdvanced, showPrices);
            UpdateRights(_indexListPrice, false, showPrices);
            UpdateRights(_indexS, canEditBomAdvanced, true);
            UpdateRights(_indexExtPrice, false, showPrices);
            UpdateRights(_indexInstall, canEditBomAdvanced, true);
            if (MoClientAccess.HasColorManagement)
            {
                UpdateRights(_indexColor, false, true);
            }
            else
            {
                UpdateRights(_indexColor, canEditBomAdvanced, true);
            }
            UpdateRights(_indexLine, canEditBomAdvanced, true);
            UpdateRights(_indexProductType, false, MoClientAccess.CanReadProductType());
            UpdateRights(_indexDiscount, false, isAdmin);
            UpdateRights(_indexHasSteelSurcharge, canEditBomAdvanced, isAdmin);
            UpdateRights(_indexSteelSurcharge, false, isAdmin && showPrices);
            UpdateRights(_indexProduct2Id, false, isAdmin);
        }

        /// <summary>
        /// A column is read-only when its own right is missing or the user cannot edit the document
        /// at all; for example, canEdit true with CanEditDocument false still gives read-only.
        /// </summary>
        private void UpdateRights(int index, bool canEdit, bool visible)
        {
            var columns = materialDataGrid.TableStyle.Columns;
            columns[index].IsReadOnly = !canEdit || !MoClientAccess.CanEditDocument();
            columns[index].Visible = visible;
        }

        /// <summary>
        /// Pairs of code and label. The empty code falls to Normal in ModifyProductType.
        /// </summary>
        private static List<ColumnStyle.Choice> CreateSChoices()
        {
            return new List<ColumnStyle.Choice>(5)
            {
                new ColumnStyle.Choice("", ""),
                new ColumnStyle.Choice("N", "No Charge"),
                new ColumnStyle.Choice("R", "Buyout"),
                new ColumnStyle.Choice("E", "Electrical"),
                new ColumnStyle.Choice("S", "Surcharge")
            };
        }

        private static List<ColumnStyle.Choice> CreateProduct2Choices()
        {
            return MoClientProxy.Instance.GetProduct2().Select(x => new ColumnStyle.Choice(x.Id, x.DisplayDescription)).ToList();
        }

        /// <summary>
        /// Inserts a row at the position of positionMaterial's row, found by reference, then fills
        /// it from material.
        /// </summary>
        public void InsertMaterial(Material positionMaterial, Material material)
        {
            var item = materialDataGrid.InsertItem(GetItem(positionMaterial));
            item.Tag = material;
            UpdateMaterial(item);
        }

		/// <summary>
		/// Rewrites only the description cells, using the project's current culture.
		/// </summary>
		public void RefreshDescriptions()
		{
			foreach (var item in materialDataGrid.GetItems())
			{
				UpdateDescription(item);
			}
		}

		/// <summary>
		/// The discount level is pushed to PriceConverterService even before Initialize. Otherwise
		/// the grid is rebuilt from scratch: line numbers are recomputed, then each top-level
		/// material is added followed by its direct sub-materials as children. Only one level of
		/// nesting is added.
		/// </summary>
		public void RefreshProject()
        {
            PriceConverterService.SetDiscountLevel(_currentProject.BOM.GetDiscountLevel());

            if (!_initialized)
            {
                return;
            }
            
            materialDataGrid.Clear();
            _currentProject.BOM.UpdateNum();
            foreach (var material in _currentProject.BOM.Materials)
            {
                AddMaterial(null, material);
                foreach (var subMaterial in material.SubMaterials)
                {
                    AddMaterial(material, subMaterial);
                }
            }
        }

        /// <summary>
        /// Removes the row whose Tag is this exact instance.
        /// </summary>
        public void Remove(Material material)
        {
            materialDataGrid.Remove(GetItem(material));
        }

        /// <summary>
        /// Selects every row holding this exact instance; rows are compared by reference, not by
        /// equality.
        /// </summary>
        public void SelectMaterial(Material material)
        {
            foreach (var item in materialDataGrid.GetItems())
            {
                if (ReferenceEquals(item.Tag, material))
                {
                    materialDataGrid.SelectItem(item);
                }
            }
        }

        /// <summary>
        /// Opens a search dialog over the materials now in the grid. It returns without selecting
        /// anything when the grid has no materials, the dialog is not confirmed or nothing was
        /// chosen.
        /// </summary>
        public void FindAndSelectQuoteLine()
        {
            var materials = materialDataGrid.GetItems().Select(x => x.Tag).OfType<Material>().ToList();
            if (materials.Count == 0)
            {
                return;
            }

            var model = new FindQuoteLineViewModel();
            model.Initialize(materials, MoDrawMain.Instance.Project.GetCulture());
            if (!UIService.OpenWindow(model, true))
            {
                return;
            }

            var selectedMaterial = model.SelectedMaterial();
            if (selectedMaterial == null)
            {
                return;
            }

            SelectMaterial(selectedMaterial);
        }

        /// <summary>
        /// The BOM renumbers first, so the cells then show the new LineNum values.
        /// </summary>
        public void UpdateLineNum()
        {
            _currentProject.BOM.UpdateNum();
            foreach (var item in materialDataGrid.GetItems())
            {
                UpdateLineNum(item);
            }
        }

        /// <summary>
        /// Rewrites only the unit price and discount cells of each row; the other columns keep
        /// their text.
        /// </summary>
        public void UpdateDiscount()
        {
            foreach (var item in materialDataGrid.GetItems())
            {
                UpdateDiscount(item);
            }
        }

        /// <summary>
        /// Same as passing refreshGrid true, so the grid repaints right away.
        /// </summary>
        public void UpdateMaterial(Material material)
        {
            UpdateMaterial(material, true);
        }

        /// <summary>
        /// Updates every row holding this instance. Passing false lets a caller batch several
        /// updates and call RefreshMaterials once at the end.
        /// </summary>
        public void UpdateMaterial(Material material, bool refreshGrid)
        {
            foreach (var item in materialDataGrid.GetItems())
            {
                if (ReferenceEquals(item.Tag, material))
                {
                    UpdateMaterial(item);
                }
            }

            if (refreshGrid)
            {
                RefreshMaterials();
            }
        }

        public void RefreshMaterials()
        {
            materialDataGrid.Refresh();
        }

        /// <summary>
        /// Builds the wanted row order from the BOM, each material followed by its sub-materials as
        /// RefreshProject lays them out, and gives the grid the existing row objects in that order.
        /// A material with no row adds a null entry, since GetItem returns null.
        /// </summary>
        public void UpdateOrder()
	    {
	        var order = new GenericCollection<ItemInfo>();
	        foreach (var material in _currentProject.BOM.Materials)
	        {
                order.Add(GetItem(material));
                foreach (var subMaterial in material.SubMaterials)
                {
                    order.Add(GetItem(subMaterial));
                }
	        }
	        materialDataGrid.UpdateOrder(order.ToArray());
	    }

		private void UpdateDescription(ItemInfo item)
		{
			var material = item.Tag as Material;
			if (material == null)
			{
				return;
			}

			item.GetField(_indexDescription).Text = material.GetDescription(MoDrawMain.Instance.Project.GetCulture());
        }

        private void UpdateLineNum(ItemInfo item)
        {
            var material = item.Tag as Material;
            if (material == null)
            {
                return;
            }
            item.GetField(_indexNum).Text = material.LineNum.ToString();
        }

        /// <summary>
        /// Writes the unit price, e.g. 1234.5 as "1,234.50 $" with culture separators, and the
        /// discount text; rows without a Material are skipped.
        /// </summary>
        private void UpdateDiscount(ItemInfo item)
        {
            var material = item.Tag as Material;
            if (material == null)
            {
                return;
            }

			item.GetField(_indexListPrice).Text = $"{material.UnitPrice():#,0.00} $";
			item.GetField(_indexDiscount).Text = GetDiscountText(material.NewDiscount);
        }

        /// <summary>
        /// Appends a row under parent's row, found through GetItem, and fills it from the material.
        /// </summary>
        private void AddMaterial(Material parent, Material material)
        {
            var item = materialDataGrid.AddItem(GetItem(parent));
            item.Tag = material;
            UpdateMaterial(item);
        }

        /// <summary>
        /// Called before an edit starts; returning false blocks it. The steel surcharge checkbox
        /// can be toggled only on CustomEx materials. Every other cell is allowed here, and the
        /// read-only flags decide. The cast throws if the Tag is not a Material.
        /// </summary>
        private bool MaterialDataGrid_DataBeginEdit(ItemInfo item, int fieldIndex)
	    {
            var material = (Material)item.Tag;
	        if (fieldIndex == _indexHasSteelSurcharge && !material.CustomEx)
	        {
	            return false;
	        }
	        return true;
	    }

        /// <summary>
        /// The steel surcharge checkbox has its own handler; every other field goes through
        /// DefaultDataChanged.
        /// </summary>
        private void MaterialDataGrid_DataChanged(ItemInfo item, int fieldIndex)
        {
            if (fieldIndex == _indexHasSteelSurcharge)
            {
                HasSteelSurchargeChanged(item);
                return;
            }
            DefaultDataChanged(item, fieldIndex);
        }

        /// <summary>
        /// Applies the edited cell's text to the material. Edits to description, weight, price, S,
        /// install, color and line mark it CustomEx. A quantity edit does not, and a product edit
        /// may clear the flag. The row is redrawn from the material at the end, so ignored or
        /// unparsable input in the cell is replaced by the stored value.
        /// </summary>
        private void DefaultDataChanged(ItemInfo item, int fieldIndex)
		{
			var material = (Material)item.Tag;
			Cursor.Current = Cursors.WaitCursor;

            // The pre-edit count and product are saved only while the material is still Original,
            // so later edits never overwrite the first saved values.
            if (material.State == Material.StateEnum.Original)
            {
                material.OriginalCount = material.Count;
                material.OriginalProduct = material.Product;
            }

			if (fieldIndex == _indexQty)
			{
			    // A custom line can have its quantity and product edited only when IsTortatia is
			    // true; otherwise such edits are ignored and the cell is rewritten from the
			    // material.
			    if (MoClientAccess.IsTortatia() || !material.CustomEx)
			    {
                    // Negative input is stored as its absolute value: "-3" becomes 3. Text that
                    // gives no value leaves Count unchanged.
                    var qty = GenericService.StringToInt(item.GetField(_indexQty).Text);
                    if (qty.HasValue)
                    {
                        material.Count = Math.Abs(qty.Value);
                    }
                }
			}

			if (fieldIndex == _indexProduct)
			{
			    if (MoClientAccess.IsTortatia() || !material.CustomEx)
			    {
                    ModifyProductName(material, item.GetField(_indexProduct).Text);
                }
			}

			if (fieldIndex == _indexDescription)
			{
				material.SetDescription(item.GetField(_indexDescription).Text);
				material.CustomEx = true;
			}

            if (fieldIndex == _indexUnitWeight)
            {
                material.Weight = Weight.Parse(item.GetField(_indexUnitWeight).Text);
                material.CustomEx = true;
            }

			if (fieldIndex == _indexOriginalPrice)
			{
                // The cell shows the price with a trailing " $" (see UpdateMaterial), and "$" is
                // passed to the parser with the text; when no value comes back, the price is
                // unchanged.
                var price = GenericService.StringToFloat(item.GetField(_indexOriginalPrice).Text, "$");
                if (price.HasValue)
				{
					ModifyProductPrice(material, price.Value);
				}
			}

			if (fieldIndex == _indexS)
			{
				ModifyProductType(material, item.GetField(_indexS).Text);
			}

			if (fieldIndex == _indexInstall)
			{
                var install = GenericService.StringToFloat(item.GetField(_indexInstall).Text, null);
                if (install.HasValue)
				{
					material.Time = install.Value;
					material.CustomEx = true;
				}
			}

			if (fieldIndex == _indexColor)
			{
				material.Color = item.GetField(_indexColor).Text;
				material.CustomEx = true;
			}

			if (fieldIndex == _indexLine)
			{
				material.ProductLine = item.GetField(_indexLine).Text;
				material.CustomEx = true;
			}

			// Any edit, even one ignored above, moves an Original or Deleted material to Modified,
			// so editing a deleted line brings it back; Added stays Added.
			if (material.State == Material.StateEnum.Original || material.State == Material.StateEnum.Deleted)
			{
				material.State = Material.StateEnum.Modified;
			}

			material.Custom = true;
            UpdateMaterial(item);
            // The calculator reference may be null, hence the null-conditional call.
            _calculatorControl?.ManuallyModified(_currentProject);
            DataChanged?.Invoke();
			Cursor.Current = Cursors.Default;
		}

	    /// <summary>
	    /// The checkbox text goes through Convert.ToBoolean, e.g. "True" gives true. Unlike
	    /// DefaultDataChanged, this path leaves State, Custom and the saved original values
	    /// untouched.
	    /// </summary>
	    private void HasSteelSurchargeChanged(ItemInfo item)
	    {
            var material = (Material)item.Tag;
	        material.SteelSurcharge = Convert.ToBoolean(item.GetField(_indexHasSteelSurcharge).Text);
            UpdateMaterial(item);
            _calculatorControl?.ManuallyModified(_currentProject);
            DataChanged?.Invoke();
            Cursor.Current = Cursors.Default;
	    }

        /// <summary>
        /// Returns an empty string unless AlmostNotZero holds for the discount; otherwise it gives
        /// a whole percentage, e.g. 0.2 becomes "20 %".
        /// </summary>
        private static string GetDiscountText(float discount)
        {
            if (!discount.AlmostNotZero())
            {
                return "";
            }
    
            return $"{discount * 100:0.} %";
        }

        /// <summary>
        /// Returns the first row whose Tag is this exact instance, or null when none matches.
        /// </summary>
        private ItemInfo GetItem(Material material)
		{
			return materialDataGrid.GetItems().FirstOrDefault(x => ReferenceEquals(x.Tag, material));
		}

		private void InitializeFonts()
		{
            _customExFont = new Font(this.Font, FontStyle.Italic | FontStyle.Underline);
			_regularFont = new Font(this.Font, FontStyle.Regular);
			_deletedFont = new Font(this.Font, FontStyle.Strikeout);
		}

        /// <summary>
        /// Runs the product-change path for the selected row, with "*" passed to ModifyProductName.
        /// It does nothing when no Material row is selected, for comment lines, for locked codes,
        /// or for CustomEx materials unless IsTortatia. The bookkeeping after it matches
        /// DefaultDataChanged, but only when a product was actually applied.
        /// </summary>
        public void ChangeProductForSelectedMaterial()
        {
            var item = materialDataGrid.GetSelectedItem();
            if (!(item?.Tag is Material material))
            {
                return;
            }
            if (material.IsComment)
            {
                return;
            }
            if (material.LockedCode)
            {
                return;
            }
            if (!MoClientAccess.IsTortatia() && material.CustomEx)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            if (material.State == Material.StateEnum.Original)
            {
                material.OriginalCount = material.Count;
                material.OriginalProduct = material.Product;
            }
            if (ModifyProductName(material, "*"))
            {
                if (material.State == Material.StateEnum.Original || material.State == Material.StateEnum.Deleted)
                {
                    material.State = Material.StateEnum.Modified;
                }

                material.Custom = true;
                UpdateMaterial(item);
                _calculatorControl?.ManuallyModified(_currentProject);

                DataChanged?.Invoke();
            }
            Cursor.Current = Cursors.Default;
        }

		/// <summary>
		/// Resolves the name with GetActualProduct, has MoClientProxy generate a material for one
		/// unit of that product, and copies its data. Returns false with no change when no name
		/// comes back, or when the proposal has a locked code, after a warning. Otherwise Product
		/// is always replaced. The remaining fields are copied unless the material is CustomEx and
		/// the proposal is Invalid, which keeps the custom data.
		/// </summary>
		private bool ModifyProductName(Material material, string productName)
        {
            productName = MaterialServices.GetActualProduct(productName);
            if(productName == null)
            {
                return false;
            }

            var item = ItemRequest.CreateProduct(1, productName, "", "", Material.MaterialEnum.Normal);
            var proposedMaterial = MoClientProxy.Instance.GenerateMaterial("", "", "", item);
            if (proposedMaterial.LockedCode)
			{
				MessageBox.Show(Globalization.GetText("BOM.LockedCode.Message"), Globalization.GetText("BOM.LockedCode.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

            material.Product = proposedMaterial.Product;
            if (!material.CustomEx || !proposedMaterial.Invalid)
			{
				material.Description = proposedMaterial.Description;
                material.DescriptionEN = proposedMaterial.DescriptionEN;
                material.DescriptionFR = proposedMaterial.DescriptionFR;
				material.Weight = proposedMaterial.Weight;
				material.Price = proposedMaterial.Price;
                material.Generic = proposedMaterial.Generic;
                material.Painted = proposedMaterial.Painted;
                material.ColorListId = proposedMaterial.ColorListId;
                material.DefaultColor = proposedMaterial.DefaultColor;
                material.SteelSurcharge = proposedMaterial.SteelSurcharge;
                material.AnotherPricing = proposedMaterial.AnotherPricing;
				material.Invalid = proposedMaterial.Invalid;
				material.ProductLine = proposedMaterial.ProductLine;
			    material.Product2Id = proposedMaterial.Product2Id;
                material.ProductType = proposedMaterial.ProductType;
                material.MaterialType = proposedMaterial.MaterialType;
                material.Discount = proposedMaterial.Discount;
				material.Time = proposedMaterial.Time;
	            // After the copy, a unit price for which AlmostZero holds marks the material
	            // Invalid, even when the proposal was valid.
	            if (material.UnitPrice().AlmostZero())
	            {
	                material.Invalid = true;
	            }
			}
	        // A valid proposal turns the line back into a catalog line by clearing CustomEx.
	        if (!proposedMaterial.Invalid)
	        {
	            material.CustomEx = false;
	        }
            // Runs after the copy, so reusing another row's data overwrites the fields just set.
            if (proposedMaterial.Invalid)
            {
                UpdateProductFromCustom(material, productName);
            }
			return true;
		}

        /// <summary>
        /// Acts only for IsTortatia users and a non-empty name. It looks for another row, not
        /// Deleted, with exactly the same product code; the first match wins. If the user answers
        /// Yes, that row's descriptive, pricing and custom fields are copied, including Custom and
        /// CustomEx.
        /// </summary>
        private void UpdateProductFromCustom(Material material, string productName)
        {
            if (!MoClientAccess.IsTortatia())
            {
                return;
            }
            if (string.IsNullOrEmpty(productName))
            {
                return;
            }

            var existingMaterial = materialDataGrid.GetItems().Select(x => x.Tag).OfType<Material>().ToList()
                .Where(x => !ReferenceEquals(x, material) && x.Product == productName && x.State != Material.StateEnum.Deleted).FirstOrDefault();
            if (existingMaterial == null)
            {
                return;
            }

            if (MessageBox.Show("This custom product already exists in the BOM.\n\nDo you want to reuse its informations ?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            material.Description = existingMaterial.Description;
            material.DescriptionEN = existingMaterial.DescriptionEN;
            material.DescriptionFR = existingMaterial.DescriptionFR;
            material.Weight = existingMaterial.Weight;
            material.Price = existingMaterial.Price;
            material.Generic = existingMaterial.Generic;
            material.Painted = existingMaterial.Painted;
            material.ColorListId = existingMaterial.ColorListId;
            material.DefaultColor = existingMaterial.DefaultColor;
            material.SteelSurcharge = existingMaterial.SteelSurcharge;
            material.AnotherPricing = existingMaterial.AnotherPricing;
            material.Invalid = existingMaterial.Invalid;
            material.ProductLine = existingMaterial.ProductLine;
            material.Product2Id = existingMaterial.Product2Id;
            material.ProductType = existingMaterial.ProductType;
            material.MaterialType = existingMaterial.MaterialType;
            material.Discount = existingMaterial.Discount;
            material.Time = existingMaterial.Time;
            material.Custom = existingMaterial.Custom;
            material.CustomEx = existingMaterial.CustomEx;
        }

		/// <summary>
		/// For resell materials the entered price goes through UnConvertPrice before it is stored;
		/// other materials store it as entered. Either way CustomEx is set.
		/// </summary>
		private static void ModifyProductPrice(Material material, float price)
		{
            if (material.IsResell())
            {
                price = PriceConverterService.UnConvertPrice(price);
            }

            material.Price = price;
            material.CustomEx = true;
		}

	    /// <summary>
	    /// Maps the S code to a material type, e.g. "S" gives UpCharge. Empty or unknown codes give
	    /// Normal, and CustomEx is always set.
	    /// </summary>
	    private static void ModifyProductType(Material material, string type)
		{
			switch (type)
			{
				case "N":
					material.MaterialType = Material.MaterialEnum.NoCharge;
					break;
				case "R":
					material.MaterialType = Material.MaterialEnum.Resell;
					break;
                case "E":
                    material.MaterialType = Material.MaterialEnum.Electrical;
                    break;
                case "S":
					material.MaterialType = Material.MaterialEnum.UpCharge;
					break;
				default:
					material.MaterialType = Material.MaterialEnum.Normal;
					break;
			}
            material.CustomEx = true;
		}

		/// <summary>
		/// The row style is applied first; then the # cell gets a fixed white on dark gray style
		/// that overrides it.
		/// </summary>
		private void SetupFontColor(ItemInfo item)
		{
            UpdateItemColor(item);
			item.GetField(_indexNum).DataGridViewCell.Style = GetStyle(_regularFont, Color.White, Color.DarkGray);
		}

        /// <summary>
        /// Later checks override earlier ones. State sets the base colors, and a negative count
        /// gives the deleted colors. Invalid, then CustomEx, change the fore color; CustomEx wins
        /// and also switches to italic underline. NoPrice gives white on red, and the Deleted state
        /// overrides everything with strikeout. For example, a Modified CustomEx material with no
        /// price ends italic underline, white on red. Rows without a Material keep their style.
        /// </summary>
        private void UpdateItemColor(ItemInfo item)
		{
			var font = _regularFont;
			var foreColor = Color.Empty;
			var backColor = Color.Empty;

		    if (!(item.Tag is Material material))
		    {
		        return;
		    }

			switch (material.State)
			{
				case Material.StateEnum.Original:
					foreColor = Color.Black;
					backColor = Color.Empty;
					break;
					
				case Material.StateEnum.Added:
					foreColor = _addedForeColor;
					backColor = _addedBackColor;
					break;

				case Material.StateEnum.Modified:
					foreColor = _modifiedForeColor;
					backColor = _modifiedBackColor;
					break;
			}

			if (material.Count < 0)
			{
                foreColor = _deletedForeColor;
                backColor = _deletedBackColor;
			}

			if (material.Invalid)
			{
				foreColor = Color.OrangeRed;
			}

			if (material.CustomEx)
			{
				font = _customExFont;
				foreColor = Color.Orange;
			}

			if (material.NoPrice())
			{
				foreColor = _errorForeColor;
				backColor = _errorBackColor;
			}

			if (material.State == Material.StateEnum.Deleted)
			{
				font = _deletedFont;
				foreColor = _deletedForeColor;
				backColor = _deletedBackColor;
			}

			item.Style = GetStyle(font, foreColor, backColor);
		}

        /// <summary>
        /// A locked code locks the product cell. For Group materials every cell is locked except #,
        /// System, quantity and description.
        /// </summary>
        private void SetupReadOnly(ItemInfo item)
        {
            var material = item.Tag as Material;
            if (material == null)
            {
                return;
            }

            if (material.LockedCode)
            {
                item.Fields[_indexProduct].ReadOnly = true;
            }
            if (material.MaterialType != Material.MaterialEnum.Group)
            {
                return;
            }
            // No edition allowed for field of type Group
            item.Fields[_indexProduct].ReadOnly = true;
            item.Fields[_indexUnitWeight].ReadOnly = true;
            item.Fields[_indexOriginalPrice].ReadOnly = true;
            item.Fields[_indexListPrice].ReadOnly = true;
            item.Fields[_indexS].ReadOnly = true;
            item.Fields[_indexExtPrice].ReadOnly = true;
            item.Fields[_indexInstall].ReadOnly = true;
            item.Fields[_indexColor].ReadOnly = true;
            item.Fields[_indexLine].ReadOnly = true;
            item.Fields[_indexDiscount].ReadOnly = true;
            item.Fields[_indexHasSteelSurcharge].ReadOnly = true;
            item.Fields[_indexSteelSurcharge].ReadOnly = true;
            item.Fields[_indexProduct2Id].ReadOnly = true;
            item.Fields[_indexProductType].ReadOnly = true;
        }

		/// <summary>
		/// Normalizes the material with Correct, then writes every cell from it and reapplies the
		/// read-only flags, row style and type cell colors. Finally it repeats for the parent row,
		/// and so on up the tree, so editing a sub-material also redraws its ancestors.
		/// </summary>
		private void UpdateMaterial(ItemInfo item)
		{
			var material = item.Tag as Material;
			if (material == null)
			{
				return;
			}
            material.Correct();

            item.CommentLevel = material.CommentLevel;
            item.Comment = material.GetDescription(MoDrawMain.Instance.Project.GetCulture());

            item.GetField(_indexNum).Text = material.LineNum.ToString();
            item.GetField(_indexSystemName).Text = material.SystemName.ToString();
            item.GetField(_indexQty).Text = material.Count.ToString();
            item.GetField(_indexProduct).Text = material.Product;
            item.GetField(_indexDescription).Text = material.GetDescription(MoDrawMain.Instance.Project.GetCulture());
            item.GetField(_indexUnitWeight).Text = Weight.Format(material.UnitWeight(), 1);
            item.GetField(_indexOriginalPrice).Text = $"{material.OriginalUnitPrice():#,0.00} $";
			item.GetField(_indexListPrice).Text = $"{material.UnitPrice():#,0.00} $";
            item.GetField(_indexS).Text = material.S();
            item.GetField(_indexExtPrice).Text = $"{material.TotalPrice():#,0.00} $";
			// Install time shows four decimals, e.g. 0.25 as "0.2500".
			item.GetField(_indexInstall).Text = $"{material.UnitTime():#,0.0000}";
            item.GetField(_indexColor).Text = material.GetColorWithDescription(_currentProject) ?? "";
            item.GetField(_indexLine).Text = material.ProductLine ?? "";
			item.GetField(_indexDiscount).Text = GetDiscountText(material.NewDiscount);
		    item.GetField(_indexHasSteelSurcharge).Text = material.SteelSurcharge.ToString();
		    // The steel surcharge amount is computed from the BOM's per-pound rate.
		    item.GetField(_indexSteelSurcharge).Text = $"{material.GetSteelSurcharge(_currentProject.BOM.SteelSurchargePerLb):#,0.00} $";
            item.GetField(_indexProduct2Id).Text = material.Product2Id;

            SetupReadOnly(item);
			SetupFontColor(item);

            UpdateProductType(item, material);

            if (item.Parent != null)
            {
                UpdateMaterial(item.Parent);
            }
        }

	    /// <summary>
	    /// Writes the type name and colors the cell by GetProductType: 1 is black on light green, 2
	    /// black on yellow, 3 or 4 white on red, and any other value uses empty colors with the
	    /// regular font.
	    /// </summary>
	    private void UpdateProductType(ItemInfo item, Material material)
	    {
	        item.GetField(_indexProductType).Text = material.GetProductTypeName();

            var font = _regularFont;
            var foreColor = Color.Empty;
            var backColor = Color.Empty;
            switch (material.GetProductType())
            {
                case 1:
			        foreColor = Color.Black;
			        backColor = Color.LightGreen;
                    break;

				case 2:
			        foreColor = Color.Black;
			        backColor = Color.Yellow;
					break;

                case 3:
                case 4:
			        foreColor = Color.White;
			        backColor = Color.Red;
					break;				
			}

			item.GetField(_indexProductType).DataGridViewCell.Style = GetStyle(font, foreColor, backColor);
        }

	    /// <summary>
	    /// Returns the cached style for this triple, creating it on first request. The same
	    /// instance is shared by every row and cell with that combination, so changing a returned
	    /// style changes all of them.
	    /// </summary>
	    private DataGridViewCellStyle GetStyle(Font font, Color foreColor, Color backColor)
        {
            (Font, Color, Color) key = (font, foreColor, backColor);
            if (!Styles.ContainsKey(key))
            {
                Styles[key] = (new DataGridViewCellStyle
                {
                    Font = font, 
                    ForeColor = foreColor, 
                    BackColor = backColor
                });
            }
            return Styles[key];
        }

        /// <summary>
        /// Builds the single grid, anchored on all sides so it resizes with the control, and hooks
        /// its edit events to MaterialDataGrid_DataChanged and MaterialDataGrid_DataBeginEdit.
        /// </summary>
        private void InitializeComponent()
        {
            materialDataGrid = new DataGridControl();
            this.SuspendLayout();
            // 
            // materialDataGrid
            // 
            materialDataGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            materialDataGrid.AutoScroll = true;
            materialDataGrid.BackColor = SystemColors.Control;
            materialDataGrid.Location = new Point(0, 0);
            materialDataGrid.Name = "materialDataGrid";
            materialDataGrid.Size = new Size(848, 280);
            materialDataGrid.TabIndex = 0;
            materialDataGrid.DataChanged += MaterialDataGrid_DataChanged;
            materialDataGrid.DataBeginEdit += MaterialDataGrid_DataBeginEdit;
            // 
            // BOMControl
            // 
            this.Controls.Add(materialDataGrid);
            this.Name = "BOMControl";
            this.Size = new Size(848, 280);
            this.ResumeLayout(false);
        }
	}
}
