/*
 * Chooser content shown by ImageChoiceView: a one-column grid listing every choice by description,
 * next to a picture of the selected choice's image. The grid starts on the owner's current value,
 * and ImageChoiceView reads gridChoices.Value back after confirmation.
 */
namespace Foundation.Windows {
    public class ImageChooserView<T> : View {
        public ImageChoiceView<T> imageChoice;
        public TableLayout layout;
        public Grid gridChoices;
        public Picture pictureSelected;

        public ImageChooserView(ImageChoiceView<T> choice) {
            imageChoice = choice;
            layout = new TableLayout();
            gridChoices = new Grid();
            pictureSelected = new Picture();

            gridChoices.AddColumn("Product");
            foreach (var item in imageChoice.Choices) {
                gridChoices.AddItem(item, item.Description);
            }
            gridChoices.Value = choice.Value;
            // Called directly, because the ValueChanged subscription is only added at the end of
            // the constructor.
            Update();

            layout.SetColumnRow(2, 1);
            layout.SetColumnPercent(0, 50);
            layout.SetColumnPercent(1, 50);
            layout.Add(gridChoices, 0, 0);
            layout.Add(pictureSelected, 1, 0);

            gridChoices.ValueChanged += Update;
        }

        private void Update() {
            // With no selection, the previous picture stays.
            if (gridChoices.Value == null) {
                return;
            }
            var value = (T)gridChoices.Value;
            pictureSelected.Image = imageChoice.GetImage(value);
        }
        public override Control CreateControl() {
            return layout;
        }
    }
}
