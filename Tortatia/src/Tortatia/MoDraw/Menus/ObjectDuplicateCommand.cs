/*
 * Duplicates the selected object into a grid. A dialog asks for counts and spacing. The object is
 * then cloned for each grid cell except the first, which is the original, and each clone is offset
 * by the object's size plus the spacing. All clones are added through a single
 * AddObjectUndoAction, so one undo removes the whole batch.
 */
using System.Collections.Generic;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoDraw.Main;
using Utils.Core;

namespace Tortatia.MoDraw.Menus;

public class ObjectDuplicateCommand : Utils.UI.MenuCommand
{
    public ObjectDuplicateCommand()
    {
        SetTitle(Globalization.GetText("MoDrawForm.Object.Duplicate"));
        SetIcon(MoDrawResources.table__plus);
        SetEnabled(MoClient.MoClientAccess.CanEditDocument);
    }

    protected override void OnAction()
    {
        var draw2D = Main.MoDrawMain.Instance.GetSelectedObject();
        if (draw2D is null) return;

        // These defaults are overwritten by GetDuplicateInfos on OK or Yes; on any other result
        // the method returns before using them.
        var columnNumber = 1;
        var rowNumber = 1;

        var columnSpace = 10.0f;
        var rowSpace = 10.0f;

        if (!GetDuplicateInfos(draw2D, ref columnNumber, ref rowNumber, ref columnSpace, ref rowSpace)) return;
        // A 1 by 1 grid, or counts of 0 or less, yields no clones, so the command returns without
        // recording an undo entry.
        if (columnNumber <= 1 && rowNumber <= 1) return;

        var addObjects = new List<Object2D>();

        // The outer loop runs to columnNumber and shifts X; the inner loop runs to rowNumber and
        // shifts Y. For example, columnNumber 3, rowNumber 2, Width 50 and columnSpace 10 give X
        // offsets 0, 60 and 120 and Y offsets 0 and Height + rowSpace. That makes 6 cells and 5
        // clones.
        for (var row = 1; row <= columnNumber; row++)
        {
            for (var col = 1; col <= rowNumber; col++)
            {
                // Cell (1,1) is the original object's own position, so no clone is made for it.
                if (row == 1 && col == 1) continue;

                var newObject = Main.MoDrawSerializer.Instance.Clone(draw2D);
                newObject.X += (row - 1) * (newObject.Width + columnSpace);
                newObject.Y += (col - 1) * (newObject.Height + rowSpace);

                // Clones that are SystemRef are initialised after their position is shifted, so
                // Initialize sees the new X and Y.
                var system = newObject as Main.SystemRef;
                system?.Initialize();
                
                addObjects.Add(newObject);
            }
        }

        UndoRedoService.Instance.DoAction(new AddObjectUndoAction(addObjects));
        Main.MoDrawMain.Instance.Redraw();
    }

    private bool GetDuplicateInfos(Object2D object2D,
                                   ref int columnNum,
                                   ref int rowNum,
                                   ref float columnSpace,
                                   ref float rowSpace)
    {
        var propertyForm = new PropertyForm();

        var control = new Tortatia.MoDraw.Main.ObjectDuplicationControl();
        propertyForm.Init(control, object2D);
        var result = propertyForm.ShowDialog();
        if (result == System.Windows.Forms.DialogResult.Yes || result == System.Windows.Forms.DialogResult.OK)
        {
            // Convert.ToInt32 throws FormatException for non-numeric text and OverflowException
            // for values outside the int range.
            columnNum = System.Convert.ToInt32(control.valX.Text);
            rowNum = System.Convert.ToInt32(control.valY.Text);
            columnSpace = control.XSpace.GetValue<float>();
            rowSpace = control.YSpace.GetValue<float>();
        }

        // Yes and OK both count as acceptance; any other result cancels the duplication.
        return result == System.Windows.Forms.DialogResult.Yes || result == System.Windows.Forms.DialogResult.OK;
    }
}
