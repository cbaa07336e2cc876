/*
 * Builds the Row submenu from four groups split by bar breaks: add and delete, adding a carriage,
 * moving rows left or right, and row properties. The whole submenu is shown only when MoDrawMain
 * reports the SHOW_ROW feature, and each child keeps its own enabled check.
 */
namespace Tortatia.MoDraw.Menus
{
    using Globalization = Foundation.Globalization;
    using Main;
    using Utils.UI;

    public class ObjectRowCommand : MenuCommand
    {
        private readonly ObjectRowAddNewCommand _addNewCommand;
        private readonly BarBreakCommand _barBreak;
        private readonly ObjectRowDeleteCommand _deleteCommand;

        public ObjectRowCommand()
        {
            this._addNewCommand = new ObjectRowAddNewCommand();
            this._barBreak = new BarBreakCommand();
            this._deleteCommand = new ObjectRowDeleteCommand();

            this.SetTitle(Globalization.GetText("MoDrawForm.Object.Row"));
            // Visibility is set as a delegate, so it is not fixed at construction.
            this.SetVisible(CheckVisible);

            this.Append(this._addNewCommand);
            this.Append(this._barBreak);
            this.Append(this._deleteCommand);

            this.AppendBarBreak();
            this.Append(new ObjectRowAddCarriageCommand());

            this.AppendBarBreak();
            this.Append(new ObjectRowMoveLeftCommand());
            this.Append(new ObjectRowMoveRightCommand());

            this.AppendBarBreak();
            this.Append(new ObjectRowPropertiesCommand());
        }

        private static bool CheckVisible()
        {
            return MoDrawMain.Instance.HasFeature("SHOW_ROW");
        }
    }
}
