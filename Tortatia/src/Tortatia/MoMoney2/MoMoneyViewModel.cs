/*
 * Loads a project's flattened bill of materials into an observable list of lines for display. The
 * public constructor stores the project and loads at once. Load runs inside Progress.Run,
 * recalculates the project and reads its flat materials. It changes Lines only inside
 * UIService.InvokeMainAsync callbacks.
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
using System.Runtime.CompilerServices;

namespace Tortatia.MoMoney2
{
    public class MoMoneyViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ProgressViewModel Progress { get; }

        /// <summary>
        /// The element type is the nested MoMoneyViewModel.QuoteLine, which hides the
        /// namespace-level QuoteLine inside this class.
        /// </summary>
        public ObservableCollection<QuoteLine> Lines { get; set; }

        private Project CurrentProject { get; set; }

        /// <summary>
        /// Private, so callers can only create an instance through the project constructor.
        /// </summary>
        private MoMoneyViewModel()
        {
            Progress = new ProgressViewModel();

            Lines = new ObservableCollection<QuoteLine>();
        }

        public MoMoneyViewModel(Project project) : this()
        {
            CurrentProject = project;

            Load();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Lines is cleared first so the view is empty while loading. It is cleared again in the
        /// same callback that refills it, so the list ends up holding only this load's materials.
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

                CurrentProject.ForceCalculate();

                var materials = CurrentProject.BOM.GetFlatMaterials();

                UIService.InvokeMainAsync(() =>
                {
                    Lines.Clear();

                    foreach (var item in materials)
                    {
                        Lines.Add(new QuoteLine
                        {
                            TopLineNum = item.LineNum,
                            Product = item.Product,
                            Description = item.GetDescription("en"),
                            Color = item.Color,
                            Quantity = item.Count,
                            UnitPrice = item.UnitPrice(),
                            UnitWeight = item.UnitWeight()
                        });
                    }
                });
            });
        }

        /// <summary>
        /// Price and weight snapshot of one flat BOM item; Load never sets LineNum, so it stays 0.
        /// </summary>
        public class QuoteLine
        {
            public int TopLineNum { get; set; }
            public int LineNum { get; set; }
            public int Quantity { get; set; }
            public string Product { get; set; }
            public string Description { get; set; }
            public string Color { get; set; }
            public double UnitPrice { get; set; }
            public double UnitWeight { get; set; }
        }
    }
}
