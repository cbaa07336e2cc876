/*
 * Shows a project's quote after the client proxy explodes it, together with a summary of lines in
 * error. The project constructor fills the header fields and calls Explode, while Load shows the
 * unexploded quote instead. Both run inside Progress.Run and change Lines only inside
 * UIService.InvokeMainAsync callbacks. Explode also recomputes HasError, ErrorColor and
 * ErrorMessage and raises PropertyChanged for each by hand, since their setters do not raise it.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Tortatia.MoMoney2
{
    public class QuoteViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ProgressViewModel Progress { get; }
        public ObservableCollection<QuoteLine> Lines { get; set; }
        public bool HasError { get; set; }
        public string ErrorColor { get; set; }
        public string ErrorMessage { get; set; }
        public string QuoteId { get; }
        public string OpportunityId { get; }
        public string CurrentUser { get; }
        public string Project { get; }

        /// <summary>
        /// Commands that run Load and Explode.
        /// </summary>
        public DelegateCommand LoadCommand { get; }
        public DelegateCommand ExplodeCommand { get; }

        private Project CurrentProject { get; set; }

        /// <summary>
        /// Leaves CurrentProject and all header properties null.
        /// </summary>
        public QuoteViewModel()
        {
            Progress = new ProgressViewModel();

            Lines = new ObservableCollection<QuoteLine>();

            LoadCommand = new DelegateCommand(Load);
            ExplodeCommand = new DelegateCommand(Explode);
        }

        /// <summary>
        /// Header values fall back to "???" when there is no project or the value is null.
        /// </summary>
        public QuoteViewModel(Project project) : this()
        {
            CurrentProject = project;
            CurrentUser = MoDrawMain.Instance.GetCurrentUser();
            Project = CurrentProject?.GetName() ?? "???";
            QuoteId = CurrentProject?.QuoteName ?? "???";
            OpportunityId = CurrentProject?.AutoID ?? "???";

            Explode();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Leaves HasError, ErrorColor and ErrorMessage as the last Explode set them.
        /// </summary>
        public void Load()
        {
            Progress.Run(() =>
            {
                UIService.InvokeMainAsync(() =>
                {
                    Lines.Clear();
                });

                Progress.SetMessage("Loading ...");

                var quote = CurrentProject.CreateQuote();

                UIService.InvokeMainAsync(() =>
                {
                    Lines.Clear();
                    foreach (var line in quote.Lines)
                        Lines.Add(line);
                });
            });
        }

        /// <summary>
        /// The original quote is kept so its TopLineNum values can be copied onto the exploded
        /// lines before they are shown.
        /// </summary>
        public void Explode()
        {
            Progress.Run(() =>
            {
                UIService.InvokeMainAsync(() =>
                {
                    Lines.Clear();
                });

                Progress.SetMessage("Loading ...");

                var originalQuote = CurrentProject.CreateQuote();

                Progress.SetMessage("Exploding ...");

                var newQuote = MoClientProxy.Instance.Explode(originalQuote);

                AssignTopLevelNum(originalQuote, newQuote);

                UIService.InvokeMainAsync(() =>
                {
                    Lines.Clear();
                    foreach (var line in newQuote.Lines)
                        Lines.Add(line);
                    // Two erroring lines give red #FF0000 and "There are 2 error(s) in the BOM";
                    // none gives green #007F0E.
                    var count = Lines.Count(x => x.HasError);
                    HasError = Lines.Any(x => x.HasError);
                    ErrorColor = HasError ? "#FF0000" : "#007F0E";
                    ErrorMessage = HasError ? $"There are {count} error(s) in the BOM" : "There are no errors in the BOM";
                    OnPropertyChanged("HasError");
                    OnPropertyChanged("ErrorColor");
                    OnPropertyChanged("ErrorMessage");
                });
            });
        }

        /// <summary>
        /// Pairs lines by index, so it relies on the exploded quote keeping the original lines
        /// first and in order. It needs at least as many exploded lines as original ones, or the
        /// List indexer throws ArgumentOutOfRangeException. Lines past the original count keep the
        /// number the proxy gave them.
        /// </summary>
        private static void AssignTopLevelNum(Quote originalQuote, Quote newQuote)
        {
            foreach (var (i, value) in originalQuote.Lines.Select((value, i) => (i, value)))
            {
                newQuote.Lines[i].TopLineNum = value.TopLineNum;
            }
        }
    }
}
