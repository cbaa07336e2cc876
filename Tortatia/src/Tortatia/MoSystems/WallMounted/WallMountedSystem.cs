/*
 * Models a wall-mounted mesh panel product made of Count identical panels of ShelvingWidth by
 * ShelvingHeight, placed side by side. It prices them as one bill-of-materials line and renders
 * each as a framed mesh in 3D. Elevation draws one panel and plan draws a strip per panel. A modal
 * form edits the three values and writes them back only on OK, after which Build resets the plan
 * zone to width × count by 2.
 */
using Foundation.Canvas;
using Foundation.Data;
using Foundation.Drawing3D;
using Tortatia.MoClient;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.MoSystems.ArtPanels;
using Tortatia.MoSystems.ModulArt;
using Tortatia.Products.Shared;
using System.Drawing;
using ProductsNET;
using Utils.Core;
using WindowsNET;
using static Foundation.UnitSystem;

namespace Tortatia.MoSystems.WallMounted
{
  public class WallMountedSystem : CoreSystem
  {
    /// <summary>
    /// Keeps the dialog's controls so the click handlers can read the selections. Result stays
    /// false unless OK is pressed, so closing the window any other way counts as cancel.
    /// </summary>
    private class WallMountedForm : Form
    {
      public Button cancelButton;

      public ComboBox countComboBox;
      public Label countLabel;
      public Table generalTable;

      public GroupBox mainGroupBox;
      public HBox mainHBox;

      public VBox mainVBox;
      public Button okButton;
      public PictureBox productPicture;

      public bool Result;
      public HBox resultHBox;

      public ComboBox shelvingHeightComboBox;
      public Label shelvingHeightLabel;
      public ComboBox shelvingWidthComboBox;
      public Label shelvingWidthLabel;
    }

    /// <summary>
    /// T_Horz is each frame member's size in x and z, T_Vert its size in y.
    /// </summary>
    private const float T_Horz = 2f;
    private const float T_Vert = 2f;

    public Data<int> Count = new Data<int>(1);
    public Data<float> ShelvingHeight = new Data<float>(96);
    public Data<float> ShelvingWidth = new Data<float>(48);

    private WallMountedForm Form;

    public WallMountedSystem()
    {
      ElevationUtility = new DefaultElevationUtility(this);
    }

    public override void Calculate(BOM quote)
    {
      quote.SetSystemName(GetName());
      // One line covers all panels: the quantity is Count, and the code carries only width and
      // height.
      string _code =  ProductAPI.Format("56.211.{0:8TH}.{1:0000_8TH}", ShelvingWidth.Value, ShelvingHeight.Value);

      quote.AddProduct(Count.Value, _code, "", "", MaterialEnum.Normal);
    }

    public override void Render(IDrawer3D drawer)
    {
      // The mesh fills the opening inside the frame, e.g. 48 × 96 gives 44 × 92. It is sized once
      // and rendered for every panel.
      ModulArtMeshPanel _Mesh = new ModulArtMeshPanel();

      _Mesh.SetSize(0,
        ShelvingWidth.Value - (T_Horz * 2),
        ShelvingHeight.Value - (T_Horz * 2));

      drawer.Save();

      // Each panel's own Save and Restore drop its SetOrigin before the Translate, so panels step
      // by exactly ShelvingWidth. With Count 3 and width 48 they start at x = 0, 48 and 96.
      for (int _i = 0; _i < Count.Value; _i++)
      {
        drawer.Save();

        drawer.DrawCube(0, 0, 0, ShelvingWidth.Value, T_Vert, T_Horz);
        drawer.DrawCube(0, 0, ShelvingHeight.Value - T_Horz, ShelvingWidth.Value, T_Vert, T_Horz);

        drawer.DrawCube(0, 0, 0, T_Horz, T_Vert, ShelvingHeight.Value);
        drawer.DrawCube(ShelvingWidth.Value - T_Horz, 0, 0, T_Horz, T_Vert, ShelvingHeight.Value);

        // Shifts the origin by T_Horz in x and z, to the frame's inner corner, with a −90 rotation
        // before the mesh is drawn.
        drawer.SetOrigin(T_Horz, 0, T_Horz, 0, 0, -90);

        _Mesh.Render(drawer);
        
        drawer.Restore();

        drawer.Translate(ShelvingWidth.Value, 0, 0);
      }

      drawer.Restore();
    }

    public override void DrawElevation(IGraphics2D G, ElevationContext context)
    {
      // Only one panel is drawn; Count doesn't affect the elevation.
      ArtPanel.DrawElevation(G, ShelvingWidth.Value, ShelvingHeight.Value, T_Horz, T_Vert);
      ArtPanel.DrawFrames(G, ShelvingWidth.Value, ShelvingHeight.Value, T_Horz, T_Vert);

      ArtPanel.DrawDimensionsHorz(G, ShelvingWidth.Value, ShelvingHeight.Value);
      ArtPanel.DrawDimensionsVert(G, ShelvingWidth.Value, ShelvingHeight.Value);
    }

    public override RectangleF GetElevationSize(ElevationContext context)
    {
      return new RectangleF(0, 0, ShelvingWidth.Value + 10, ShelvingHeight.Value + 10);
    }

    protected override void DrawPlan(IGraphics2D drawer)
    {
      DrawPlan_Meshes(drawer);
      DrawName(drawer, X + 5, Y - 5);
    }

    private void DrawPlan_DimensionFull(IGraphics2D G)
    {
      // With Count 3 and width 48 this ends at 144. Its text offset of 20, against 10 for the
      // single-panel dimension, keeps the two labels apart.
      Dimension2D _Dim = GetNamedDimension("DimFullWidth");

      _Dim.eDimension = Dimension2D.EnumDimension.Horizontal;
      _Dim.PtA.Create(0, 0);
      // PtA and PtB span the full width of all panels.
      _Dim.PtB.Create(ShelvingWidth.Value * Count.Value, 0);

      _Dim.SetDefaultTextPosition(0, 20);
      _Dim.Draw(G);
    }

    private void DrawPlan_DimensionPanel(IGraphics2D G)
    {
      Dimension2D _Dim = GetNamedDimension("DimShelvingWidth");

      _Dim.eDimension = Dimension2D.EnumDimension.Horizontal;
      _Dim.PtA.Create(0, 0);
      _Dim.PtB.Create(ShelvingWidth.Value, 0);
      _Dim.SetDefaultTextPosition(0, 10);

      _Dim.Draw(G);
    }

    private void DrawPlan_Meshes(IGraphics2D G)
    {
      G.Save();

      // Each panel is a strip 2 deep, matching the zone depth set in InitializeZone.
      for (int _i = 0; _i < Count.Value; _i++)
      {
        G.DrawRectangle(0, 0, ShelvingWidth.Value, 2, Color.Black, Color.White);
        G.Translate(ShelvingWidth.Value, 0);
      }

      G.Restore();

      DrawPlan_DimensionPanel(G);
      DrawPlan_DimensionFull(G);
    }

    public void Build()
    {
      // Recomputes the zone so the footprint follows the current width and count.
      InitializeZone(false);
    }

    protected override void InitializeZone(bool DoConfigure)
    {
      SetZone(new RectangleF(0, 0, ShelvingWidth.Value * Count.Value, 2));
    }

    /// <summary>
    /// Items come from GenericService.GetFloats(start, end, inc), each labelled by Measure.Format,
    /// and data's current value is preselected. Data is only read here; OkButtonClick writes the
    /// choice back.
    /// </summary>
    public static ComboBox CreateComboFloats(Data<float> data,
      float     start,
      float     end,
      float     inc)
    {
      ComboBox _combo = new ComboBox();

      _combo.Clear();

      foreach (float _s in GenericService.GetFloats(start, end, inc))
      {
        _combo.AddItem(Measure.Format(_s), _s);
      }

      _combo.SelectValue(data.Value);

      return _combo;
    }

    /// <summary>
    /// Same as CreateComboFloats, for integers labelled with ToString.
    /// </summary>
    public static ComboBox CreateComboIntegers(Data<int> data,
      int       start,
      int       end,
      int       inc)
    {
      ComboBox _combo = new ComboBox();

      _combo.Clear();

      foreach (int _s in GenericService.GetIntegers(start, end, inc))
      {
        _combo.AddItem(_s.ToString(), _s);
      }

      _combo.SelectValue(data.Value);

      return _combo;
    }

    /// <summary>
    /// Builds a new form on every call. The model is rebuilt only after OK, but the canvas is
    /// redrawn either way.
    /// </summary>
    public override System.Windows.Forms.DialogResult ShowProperties()
    {
      InitializeForm();

      Form.ShowDialog();

      if (Form.Result)
      {
        Build();
      }

      CanvasEnvironment.Redraw(false);

      return Form.Result ? global::System.Windows.Forms.DialogResult.OK : global::System.Windows.Forms.DialogResult.Cancel;
    }

    private void CancelButtonClick()
    {
      // The three values are left untouched.
      Form.Result = false;
      Form.Close();
    }

    private void InitializeForm()
    {
      Form = new WallMountedForm();
      Form.Text = "Wall Mounted Mesh Panel";

      Form.mainVBox = new VBox();
      Form.mainHBox = new HBox();
      Form.productPicture = new PictureBox(MoDrawResources.ArtRackWallMounted);
      Form.mainGroupBox = new GroupBox("General");
      Form.resultHBox = new HBox();
      Form.okButton = new Button("OK");
      Form.cancelButton = new Button("Cancel");
      Form.generalTable = new Table();
      Form.generalTable.SetColumnCount(2);
      Form.shelvingWidthLabel = new Label("Shelving Width : ");

      // Width runs from 24 to 48 in steps of 1. Height goes up to 240 when
      // MoClientAccess.IsGaltaLor is set and to 120 otherwise.
      Form.shelvingWidthComboBox = CreateComboFloats(ShelvingWidth, 24.0f, (float)48.00, (float) 1.0);
      Form.shelvingHeightLabel = new Label("Shelving Height : ");

      float _Height = MoClientAccess.IsGaltaLor ? 240 : 120;
      Form.shelvingHeightComboBox = CreateComboFloats(ShelvingHeight, 24.0f, _Height, (float) 1.0);
      Form.countLabel = new Label("Count : ");
      Form.countComboBox = CreateComboIntegers(Count, 1, 10, 1);

      // Result
      Form.resultHBox.Add(Form.okButton);
      Form.resultHBox.Add(Form.cancelButton);

      Form.mainVBox.Add(Form.mainHBox);
      Form.mainVBox.Add(Form.resultHBox);
      Form.mainHBox.Add(Form.productPicture);
      Form.mainHBox.Add(Form.mainGroupBox);
      Form.generalTable.Add(Form.shelvingWidthLabel);
      Form.generalTable.Add(Form.shelvingWidthComboBox);
      Form.generalTable.Add(Form.shelvingHeightLabel);
      Form.generalTable.Add(Form.shelvingHeightComboBox);
      Form.generalTable.Add(Form.countLabel);
      Form.generalTable.Add(Form.countComboBox);
      Form.mainGroupBox.Add(Form.generalTable);
      Form.Add(Form.mainVBox);

      // If the document can't be edited, OK is disabled, so the form can only be left without
      // writing values.
      Form.okButton.Enabled = MoClientAccess.CanEditDocument();

      Form.okButton.Click += OkButtonClick;
      Form.cancelButton.Click += CancelButtonClick;
    }

    private void OkButtonClick()
    {
      // Values are written before Result is set and the form closes, so the Build in
      // ShowProperties sees the new width and count.
      ShelvingWidth.Assign(Form.shelvingWidthComboBox.GetSelectedValue<float>());
      ShelvingHeight.Assign(Form.shelvingHeightComboBox. GetSelectedValue<float>());

      Count.Assign(Form.countComboBox.GetSelectedValue<int>());

      Form.Result = true;
      Form.Close();
    }
  }
}
