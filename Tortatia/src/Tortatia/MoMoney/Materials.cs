/*
 * Holds an ordered list of materials, some of them comment rows, and reconciles user edits with
 * original entries. Correct derives each material's system name from the nearest preceding comment
 * and refreshes its state; IsModified relies on it before checking states. Merge puts each added,
 * modified or deleted material into place: beside the last material with the same system name, or
 * over its matching original, which is then removed. Matching tries an exact original first and
 * otherwise asks the user to confirm the closest one. Price, time and weight totals sum over the
 * top-level items with different inclusion rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tortatia.MoDraw;
using Foundation;
using Foundation.Windows;
using Tortatia.MoMoney.Products;
using Utils.Core;

namespace Tortatia.MoMoney
{
  [Serializable]
  public class Materials : GenericCollection<Material>
  {
    public void ClearDefault()
    {
      // Removals are gathered first because the collection cannot be changed while it is being
      // enumerated.
      var remove = new List<Material>();

      foreach (var i in this)
      {
        if (i.State == Material.StateEnum.Original)
          remove.Add(i);
      }
      foreach (var i in remove)
      {
        Remove(i);
      }
    }

    /// <summary>
    /// The running line number is threaded through every non-comment item, and each may advance it
    /// by any amount; the next free number is returned.
    /// </summary>
    public int ConfigureLineNum(int num, bool modifyNotOriginal)
    {
      foreach (var i in this)
      {
        if (!i.IsComment)
          num = i.ConfigureLineNum(num, modifyNotOriginal);
      }
      return num;
    }

    public void Correct()
    {
      // Order matters: a comment row sets the header used by every following item until the next
      // comment row, and the comment row itself also receives its own description.
      string header = "";
      foreach (var i in this)
      {
        if (i.IsComment)
          header = i.Description;
        i.UpdateSystemName(header);
        i.UpdateState();
        i.UpdateOriginal();
      }
    }

    public override bool Equals(object obj)
    {
      return Equals(obj as Materials);
    }

    /// <summary>
    /// Order-sensitive, element by element: the same materials in a different order are not equal.
    /// </summary>
    public bool Equals(Materials materials)
    {
      if ((object)materials == null)
        return false;
      if (Count != materials.Count)
        return false;

      for (int i = 0; i <= Count - 1; i++)
      {
        if (!this[i].Equals(materials[i]))
          return false;
      }
      return true;
    }

    public bool EqualsWithoutPrice(Materials materials)
    {
      if ((object)materials == null)
        return false;
      if (Count != materials.Count)
        return false;

      for (int i = 0; i <= Count - 1; i++)
      {
        if (!this[i].EqualsWithoutPrice(materials[i]))
          return false;
      }
      return true;
    }
    /// <summary>
    /// Matching items are sorted first so they are moved in a predictable sequence.
    /// </summary>
    public void FilterBySystem(string start)
    {
      var mats = new List<Material>();
      foreach (var i in this)
      {
        if (i.Product.StartsWith(start))
          mats.Add(i);
      }
      mats.Sort(new MaterialNameComparer());
      foreach (var i in mats)
      {
        MoveTo(i, GetLastMaterial(i.SystemName));
      }
    }

    public List<Material> GetCustomMaterials()
    {
      List<Material> list = new List<Material>();
      foreach (var i in this)
      {
        if (IsCustom(i))
          list.Add(i);
      }
      return list;
    }

    public List<Material> GetValidMaterials()
    {
      List<Material> list = new List<Material>();
      foreach (var i in this)
      {
        if (i.State != Material.StateEnum.Deleted)
          list.Add(i);
      }
      return list;
    }

    public int IndexOfByRef(Material item)
    {
      int p = 0;
      foreach (var i in this)
      {
        if (i == item)
          return p;
        p++;
      }
      return -1;
    }

    public bool IsMaterialWeird()
    {
      foreach (var i in this)
      {
        // The non-short-circuit "|" means IsWeird is evaluated even for custom items.
        if (i.Custom | i.IsWeird())
          return true;
      }
      return false;
    }

    /// <summary>
    /// Calls Correct first, so states are refreshed and the collection is changed as a side effect.
    /// </summary>
    public bool IsModified()
    {
      Correct();
      foreach (var m in this)
      {
        if (m.State != Material.StateEnum.Original)
          return true;
      }
      return false;
    }

    public void Merge()
    {
      // GetCustomMaterials returns a separate list, so MoveTo and Remove below do not disturb this
      // loop.
      foreach (var i in GetCustomMaterials())
      {
        switch (i.State)
        {
          case Material.StateEnum.Added:
            MoveTo(i, GetLastMaterial(i.SystemName));
            break;
          case Material.StateEnum.Modified:
            var original = GetOriginalMaterial(i);
            if (original != null)
            {
              MoveTo(i, original);
              Remove(original);
              // For a group, only the user's custom sub-materials are kept, the original's
              // sub-materials are appended, and the nested list is merged recursively; a non-group
              // keeps all of its sub-materials.
              if (i.MaterialType == Material.MaterialEnum.Group)
              {
                List<Material> temp = i.SubMaterials.GetCustomMaterials();
                i.SubMaterials.Clear();
                i.SubMaterials.AddRange(temp);
                i.SubMaterials.AddRange(original.SubMaterials);
                i.SubMaterials.Merge();
              }
              else
              {
                i.SubMaterials.AddRange(original.SubMaterials);
                i.SubMaterials.Merge();
              }
            }
            else
            {
              // With no original to replace, the modified item is treated as newly added.
              i.State = Material.StateEnum.Added;
              MoveTo(i, GetLastMaterial(i.SystemName));
            }
            break;
          case Material.StateEnum.Deleted:
            original = GetOriginalMaterial(i);
            if (original != null)
            {
              // The deleted marker takes the original's place so the deletion stays recorded.
              MoveTo(i, original);
              Remove(original);
            }
            break;
        }
      }
    }

    /// <summary>
    /// Also removes the material from every item's sub-materials, recursively through each nested
    /// list.
    /// </summary>
    public void RemoveMaterial(Material material)
    {
      Remove(material);
      foreach (var i in this)
      {
        i.SubMaterials.RemoveMaterial(material);
      }
    }  
    /// <summary>
    /// The sum is rounded to two decimals, so 1.234 plus 2.001 gives 3.24.
    /// </summary>
    public float TotalInstallTime()
    => MathService.Round(this.Sum(x => x.TotalTime()), 2);

    public float TotalListPrice()
    {
      float p = 0;
      foreach (var i in this)
      {
        // Resell and surcharge items are excluded from the list price; the per-line overload below
        // excludes only resell items.
        if (!i.IsResell() && !i.IsSurchage())
          p += i.TotalPrice();
      }
      return p;
    }

    public float TotalManufacturedListPrice()
    {
      List<Material> list = this.Where(x => x.IsManufacturedProduct()).ToList();
      return list.Sum(x => x.TotalPrice());
    }

    public float TotalListPrice(string line)
    {
      float p = 0;
      foreach (var i in this)
      {
        if (!i.IsResell() && i.ProductLine == line)
          p += i.TotalPrice();
      }
      return p;
    }

    public float TotalPrice(string label)
    {
      float p = 0;
      foreach (var i in this)
      {
        if (i.ContainsLabel(label))
          p += i.TotalPrice();
      }
      return p;
    }

    public float TotalWeight()
    {
      float p = 0;
      foreach (var i in this)
      {
        p += i.TotalWeight();
      }
      return p;
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Returns the last match in collection order, or null when no material has that system name.
    /// </summary>
    Material GetLastMaterial(string system)
    {
      Material last = null;
      foreach (var i in this)
      {
        if (i.SystemName == system)
          last = i;
      }
      return last;
    }
    /// <summary>
    /// Only a strictly positive score can be chosen, and on ties the earliest original wins, so
    /// when every score is 0 the result is null.
    /// </summary>
    Material GetNearestMaterial(Material material)
    {
      Material bestSelected = null;
      int bestScore = 0;
      foreach (var i in GetOriginalMaterials())
      {
        int score = material.NearMatchOriginal(i);
        if (score > bestScore)
        {
          bestSelected = i;
          bestScore = score;
        }
      }
      return bestSelected;
    }

    Material GetOriginalMaterial(Material material)
    {
      foreach (var i in GetOriginalMaterials())
      {
        if (material.MatchOriginal(i))
          return i;
      }
      // With no exact match, the nearest candidate is used only if the user confirms it in a
      // dialog; on confirmation its count, product and state are recorded as the material's
      // original values.
      Material selected = GetNearestMaterial(material);
      if (selected != null)
      {
        var vm = new ConfirmReplaceViewModel();
        vm.Initialize(selected, material);
        if (UIService.OpenWindow(vm))
        {
          material.OriginalCount = selected.Count;
          material.OriginalProduct = selected.Product;
          material.OriginalState = selected.State;
          return selected;
        }
      }
      return null;
    }

    List<Material> GetOriginalMaterials()
    {
      List<Material> list = new List<Material>();
      foreach (var i in this)
      {
        if (IsOriginal(i))
          list.Add(i);
      }
      return list;
    }

    bool IsCustom(Material material)
    {
      return material.State != Material.StateEnum.Original;
    }

    /// <summary>
    /// Comment rows never count as originals, so they are never matched or replaced.
    /// </summary>
    bool IsOriginal(Material material)
    {
      return !material.IsComment && material.State == Material.StateEnum.Original;
    }
  }
}
