/*
 * Records moving a canvas object from one room to another as an undoable step. Do builds the
 * action and hands it to the undo/redo service; DoAction and Redo move the item from the source
 * room to the target room, and Undo moves it back.
 */
namespace Tortatia.MoDraw.Main;

using Utils.Core;

public class MoveObjectRoomUndoAction : UndoAction
{
    private readonly Foundation.Canvas.Object2D Item;
    private readonly Room From;
    private readonly Room To;
    public MoveObjectRoomUndoAction(Foundation.Canvas.Object2D item, Room from, Room to)
    {
        Item = item;
        From = from;
        To = to;
    }

    public static void Do(Foundation.Canvas.Object2D item, Room from, Room to)
    {
        UndoRedoService.Instance.DoAction(new MoveObjectRoomUndoAction(item, from, to));
    }

    public override bool DoAction()
    {
        From.Remove(Item);
        To.Add(Item);
        // Every path clears the selection, so the moved object never stays selected after it
        // changes rooms.
        Item.IsSelected = false;
        Foundation.Canvas.CanvasEnvironment.Redraw(false);
        Foundation.Canvas.CanvasEnvironment.Redraw(false);
        return true;
    }

    public override void Redo()
    {
        From.Remove(Item);
        To.Add(Item);
        Item.IsSelected = false;
        Foundation.Canvas.CanvasEnvironment.Redraw(false);
        Foundation.Canvas.CanvasEnvironment.Redraw(false);
    }

    public override void Undo()
    {
        To.Remove(Item);
        From.Add(Item);
        Item.IsSelected = false;
        Foundation.Canvas.CanvasEnvironment.Redraw(false);
        Foundation.Canvas.CanvasEnvironment.Redraw(false);
    }
}
