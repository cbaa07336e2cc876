/*
 * Presents a searchable list of materials in a selector window and returns the one the user picks.
 * Initialize wraps each material in an Item holding its display product and localized description,
 * stores it in AllMaterials, then applies the current search text. Typing into SearchText reruns
 * the filter, which syncs the visible Materials grid to the matching subset on the main thread.
 * The OK command is enabled only while a grid row is selected, and SelectedProduct reads the first
 * selected row once the window closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using Foundation.Windows;
using Tortatia.MoMoney.Products;

namespace Tortatia.MoMoney
{
  public class MaterialSelectorViewModel
  {
    string _SearchText;

    public string Title { get;  }
    public string SearchLabel { get; }
    public string OkLabel { get; }
    public string CancelLabel { get; }
    public string ProductHeader { get; }
    public string DescriptionHeader { get; }

    public DataGridViewModel<Item> Materials { get; }
    public List<Item> AllMaterials { get; }

    public DelegateCommand AcceptCommand { get; }
    public DelegateCommand CancelCommand { get; }

    public MaterialSelectorViewModel()
    {
      Title = Globalization.GetText("Material Selector");
      SearchLabel = Globalization.GetText("Search :");
      OkLabel = Globalization.GetText("OK");
      CancelLabel = Globalization.GetText("Cancel");
      ProductHeader = Globalization.GetText("Product");
      DescriptionHeader = Globalization.GetText("Description");
      Materials = new DataGridViewModel<Item>();
      AllMaterials = new List<Item>();

      AcceptCommand = new DelegateCommand(Accept, CanAccept);
      CancelCommand = new DelegateCommand(Cancel);
      // Selection changes must re-query CanAccept, otherwise the OK button keeps its initial
      // disabled state.
      Materials.Selected.CollectionChanged +=
        (s, e) => { AcceptCommand.RaiseCanExecuteChanged(); };
    }

    /// <summary>
    /// Each call appends to AllMaterials, so existing entries are kept alongside the new ones.
    /// </summary>
    public void Initialize(IEnumerable<AbstractMaterial> materials)
    {
      foreach (var material in materials)
      {
        AllMaterials.Add(new Item()
        {
          Product = material.Format,
          Description = GetDescription(material),
          Material = material
        });
      }
      OnFilter(SearchText);
    }

    /// <summary>
    /// In a French document culture an empty French description falls back to English; any other
    /// culture always shows English.
    /// </summary>
    static string GetDescription(AbstractMaterial material)
    {
      string result;
      if (Globalization.GetDocumentCulture() == "fr")
        result = string.IsNullOrEmpty(material.DescriptionFR) ? material.DescriptionEN : material.DescriptionFR;
      else
        result = material.DescriptionEN;
      return result;
    }

    /// <summary>
    /// Returns null when nothing is selected.
    /// </summary>
    public AbstractMaterial SelectedProduct()
    {
      Item item = Materials.Selected.FirstOrDefault();
      return item?.Material;
    }

    bool CanAccept()
    {
      return Materials.Selected.Count > 0;
    }

    void Accept()
    {
      UIService.CloseWindow(this, true);
    }

    void Cancel()
    {
      UIService.CloseWindow(this, false);
    }


    public string SearchText
    {
      get { return _SearchText; }
      set
      {
        OnFilter(value);
      }
    }


    /// <summary>
    /// The text is stored immediately, but filtering runs later on the main thread and reads
    /// SearchText at that moment rather than the captured value.
    /// </summary>
    void OnFilter(string value)
    {
      _SearchText = value;
      UIService.InvokeMain(() =>
      {
        List<Item> materials = AllMaterials.Where(x => Filtered(x)).ToList();
        // Only differences are applied: rows no longer matching are removed and new matches are
        // appended, so rows that stay visible keep their grid position and selection. Item has no
        // custom equality, so these comparisons rely on the same Item instances from AllMaterials.
        var added = materials.Except(Materials).ToList();
        foreach (var i in Materials.Except(materials).ToList())
        {
          Materials.Remove(i);
        }
        foreach (var i in added)
        {
          Materials.Add(i);
        }
      });
    }

    bool Filtered(Item item)
    {
      return IsOK(item.Product) || IsOK(item.Description);
    }

    /// <summary>
    /// Empty search text matches every row; otherwise a case-insensitive substring test, so "pan"
    /// matches "PANEL". A null field never matches a non-empty search.
    /// </summary>
    bool IsOK(string value)
    {
      if (string.IsNullOrEmpty(SearchText))
        return true;
      if (value == null)
        return false;
      else
        return value.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0;

    }


    public class Item
    {
      public string Product { get; set; }
      public string Description { get; set; }
      public AbstractMaterial Material { get; set; }
    }
  }

}
