using Foundation;
using Tortatia.Products.Shared;
using Xunit;

namespace Tests.Utils;

/// <summary>
/// A dialog's drop-down list made from a DataView (Object > Row > Add New).
/// </summary>
public class DataViewListTests
{
    [Fact]
    public void AddRowsListShowsTheChoicesAndValueItsViewSetBeforeItWasMade()
    {
        Foundation.Windows.Platform.Instance ??= new Foundation.Windows.WinForms.Platform();
        // The view sets its choices (24" to 48") when it is made, before any list exists.
        var dialog = new AddingRowsView { AisleWidth = { Value = 36f }, CountDoubleFaceFixed = { Enabled = false } };

        // The list holds the choices: the view's value is selected among them.
        Assert.Equal(36f, dialog.AisleWidth.CreateComboBox().SelectedValue);
        Assert.False(dialog.CountDoubleFaceFixed.CreateComboBox().Enabled);
        // A pick in the list reaches the view.
        var aisles = dialog.AisleCount.CreateComboBox();
        aisles.SelectedValue = 3;
        Assert.Equal(3, dialog.AisleCount.Value);
    }
}
