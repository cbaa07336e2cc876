/*
 * Holds the editable quantity and height of one ladder entry, each with its own list of allowed
 * choices. It also offers a command that removes the entry from the collection that holds it.
 */
using Foundation;
using Tortatia.Products.Shared;
using System.Collections.ObjectModel;

namespace Tortatia.Products.GREENWALK
{
    public class LadderViewModel
    {
        /// <summary>
        /// This is the shared collection that also contains this instance. The delete command
        /// removes the instance from it.
        /// </summary>
        private ObservableCollection<LadderViewModel> Options { get; set; }
        public DataViewModel<int> Quantity { get; set; }
        public DataViewModel<float> Height { get; set; }
        public DelegateCommand DeleteLadder { get; }

        /// <summary>
        /// The command is created first, and the choices are set once the bound values are stored.
        /// </summary>
        public LadderViewModel(ObservableCollection<LadderViewModel> options, DataViewModel<int> quantity, DataViewModel<float> height)
        {
            DeleteLadder = new DelegateCommand(DeleteCurrentLadder);
            this.Options = options;
            this.Quantity = quantity;
            this.Height = height;
            InitializeChoices();
        }


        private void InitializeChoices()
        {
            // Quantity choices come from ChoiceHelper for 1 to 10, and heights come from the
            // GreenWalk height list.
            Quantity.SetChoices(ChoiceHelper.GetIntegerChoices(1, 10));
            Height.SetChoices(GreenWalkViewModel.GetGreenWalkHeightChoices());
        }

        private void DeleteCurrentLadder()
        {
            // The last remaining ladder is kept, so this command never empties the collection.
            if (Options.Count == 1)
            {
                return;
            }

            Options.Remove(this);
        }
    }
}
