/*
 * Backs the edit window for a curve shelving system, where each setting is a DataViewModel with a
 * title, a list of allowed choices and a value. The constructor builds these with defaults and
 * fills their choice lists. It then attaches change handlers that keep dependent lists and the
 * double-face toggle consistent. Load copies the system's values into the fields, and Save copies
 * them back and reinitializes the system. The Save and Cancel commands only close the window with
 * a true or false result.
 */
using System;
using System.Collections.Generic;
using Foundation.Windows;
using System.Windows.Input;
using Tortatia.Products.Shared;
using Tortatia.MoMoney;
using Foundation;

namespace Tortatia.Products.HybriaCurve
{
    public class HybriaCurveViewModel
    {
        /// <summary>
        /// Inside this class a qualified name starting with System resolves to this property, not
        /// the namespace, so framework types such as Math are reached through the using directives.
        /// </summary>
        private HybriaCurveSystem System { get; }

        public string Title { get; }

        // Global
        public DataViewModel<bool> DoubleFace { get; }
        /// <summary>
        /// Defaults to 3, and its allowed values depend on CurveType, so the list is rebuilt
        /// whenever CurveType changes.
        /// </summary>
        public DataViewModel<int> SectionsCount { get; }
        public DataViewModel<float> ShelvingHeight { get; }
        /// <summary>
        /// Allowed values run from 0 up to a maximum derived from ShelvingHeight, so the list is
        /// rebuilt whenever the height changes.
        /// </summary>
        public DataViewModel<int> Tiers { get; }

        // Specific
        public DataViewModel<HybriaCurveSystem.CurveTypeEnum> CurveType { get; }
        public DataViewModel<HybriaCurveSystem.PanelsEnum> EndPanels { get; }
        public DataViewModel<HybriaCurveSystem.TopsEnum> Tops { get; }
        public DataViewModel<HybriaCurveSystem.PanelsEnum> BackPanels { get; }
        public DataViewModel<HybriaCurveSystem.WheelsEnum> Wheels { get; }
        public DataViewModel<string> ExternalColor { get; }
        public DataViewModel<string> InternalColor { get; }
        /// <summary>
        /// Holds a key that names one of the two color fields, not a color value.
        /// </summary>
        public DataViewModel<string> KickstripColorChoice { get; }

        // System parameters
        public DataViewModel<int> Count { get; }

        // Commands
        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }

        /**************************************************************************************************************/
        // Constructor && public methods
        /**************************************************************************************************************/

        public HybriaCurveViewModel(HybriaCurveSystem system)
        {
            System = system;

            Title = "Hybria Curve";

            // Global
            DoubleFace = new DataViewModel<bool>();

            SectionsCount = new DataViewModel<int>()
            {
                Title = "Sections Count",
                Value = 3
            };

            ShelvingHeight = new DataViewModel<float>()
            {
                Title = "Shelving Height",
                Value = 24F
            };

            Tiers = new DataViewModel<int>()
            {
                Title = "Tiers",
                Value = 3
            };

            // Specific 
            CurveType = new DataViewModel<HybriaCurveSystem.CurveTypeEnum>()
            {
                Title = "Curve Type"
            };

            EndPanels = new DataViewModel<HybriaCurveSystem.PanelsEnum>()
            {
                Title = "End Panels"
            };

            Tops = new DataViewModel<HybriaCurveSystem.TopsEnum>()
            {
                Title = "Tops"
            };

            BackPanels = new DataViewModel<HybriaCurveSystem.PanelsEnum>()
            {
                Title = "Back Panels"
            };

            Wheels = new DataViewModel<HybriaCurveSystem.WheelsEnum>()
            {
                Title = "Wheels"
            };

            ExternalColor = new DataViewModel<string>()
            {
                Title = "External Color"
            };

            InternalColor = new DataViewModel<string>()
            {
                Title = "Internal Color"
            };

            KickstripColorChoice = new DataViewModel<string>()
            {
                Title = "Kickstrip Color"
            };

            // System parameters
            Count = new DataViewModel<int>()
            {
                Title = "System Count",
            };

            // Saving only closes the window with a true result and is gated by
            // MoClientAccess.CanEditDocument; the command does not call Save itself.
            SaveCommand = new DelegateCommand(SaveWindow, MoClient.MoClientAccess.CanEditDocument);
            CancelCommand = new DelegateCommand(Cancel);

            // Choices are filled before the handlers are attached, so setting the initial lists
            // does not run those handlers.
            InitializeChoices();
            InitializeEvents();
        }

        /// <summary>
        /// DoubleFace and SectionsCount are assigned before CurveType. If assigning CurveType
        /// raises ValueChanged, its handler then rebuilds the section count list and may override
        /// DoubleFace, forcing it off for Convex and on for S-Shaped.
        /// </summary>
        public void Load()
        {
            // Global
            DoubleFace.Value = System.DoubleFace;
            SectionsCount.Value = System.SectionsCount;
            // ShelvingHeight is set before Tiers, so if the assignment raises ValueChanged, the
            // tier list for the loaded height is in place before the tier value arrives.
            ShelvingHeight.Value = System.Height;
            Tiers.Value = System.Tiers;

            // Specific
            CurveType.Value = System.CurveType;
            EndPanels.Value = System.EndPanels;
            Tops.Value = System.Tops;
            BackPanels.Value = System.BackPanels;
            Wheels.Value = System.Wheels;
            ExternalColor.Value = System.ExternalColor;
            InternalColor.Value = System.InternalColor;
            KickstripColorChoice.Value = System.KickstripColorChoice;

            // System variables
            Count.Value = System.SystemRef.GetCount();
        }

        /// <summary>
        /// Writes every field back to the system; Initialize runs last so that it sees all the new
        /// values together.
        /// </summary>
        public void Save()
        {
            // Global
            System.DoubleFace = DoubleFace.Value;
            System.SectionsCount = SectionsCount.Value;
            System.Height = ShelvingHeight.Value;
            System.Tiers = Tiers.Value;

            // Specific
            System.CurveType = CurveType.Value;
            System.EndPanels = EndPanels.Value;
            System.Tops = Tops.Value;
            System.BackPanels = BackPanels.Value;
            System.Wheels = Wheels.Value;
            System.ExternalColor = ExternalColor.Value;
            System.InternalColor = InternalColor.Value;
            System.KickstripColorChoice = KickstripColorChoice.Value;

            // System values
            System.SystemRef.SetCount(Count.Value);

            System.Initialize();
        }

        /**************************************************************************************************************/
        // Private methods
        /**************************************************************************************************************/

        private void InitializeChoices()
        {
            SectionsCount.SetChoices(GetSectionsCountChoices());
            ShelvingHeight.SetChoices(GetShelvingHeightChoices());
            Tiers.SetChoices(GetTiersChoices());
            CurveType.SetChoices(GetCurveTypeChoices());
            EndPanels.SetChoices(GetEndPanelChoices());
            Tops.SetChoices(GetTopsChoices());
            BackPanels.SetChoices(GetBackPanelChoices());
            Wheels.SetChoices(GetWheelsChoices());
            // Each color field gets its own list, built from the same ColorChart.ChoosableColors
            // set.
            ExternalColor.SetChoices(GetColorsChoices());
            InternalColor.SetChoices(GetColorsChoices());
            KickstripColorChoice.SetChoices(GetKickstripChoices());
        }

        private void InitializeEvents()
        {
            // A curve type change first rebuilds the section count list and then sets the
            // double-face toggle. Concave leaves it editable with its current value, Convex locks
            // it off, S-Shaped locks it on, and any other value leaves it as it was.
            CurveType.ValueChanged += delegate
            {
                SectionsCount.SetChoices(GetSectionsCountChoices());

                switch(CurveType.Value)
                {
                    case HybriaCurveSystem.CurveTypeEnum.Concave:
                        {
                            DoubleFace.Enabled = true;
                            break;
                        }
                    case HybriaCurveSystem.CurveTypeEnum.Convex:
                        {
                            DoubleFace.Enabled = false;
                            DoubleFace.Value = false;
                            break;
                        }
                    case HybriaCurveSystem.CurveTypeEnum.S_Shaped:
                        {
                            DoubleFace.Enabled = false;
                            DoubleFace.Value = true;
                            break;
                        }
                    default: { break; }
                }
            };

            ShelvingHeight.ValueChanged += delegate
            {
                Tiers.SetChoices(GetTiersChoices());
            };
        }

        /// <summary>
        /// Concave, Convex and any other value allow 3 to 6 sections through ChoiceHelper; S-Shaped
        /// allows only the even counts 4, 6 and 8.
        /// </summary>
        private IEnumerable<Choice<int>> GetSectionsCountChoices()
        {
            switch(CurveType.Value)
            {
                case HybriaCurveSystem.CurveTypeEnum.Concave:
                    {
                        return ChoiceHelper.GetIntegerChoices(3, 6);
                    }
                case HybriaCurveSystem.CurveTypeEnum.Convex:
                    {
                        return ChoiceHelper.GetIntegerChoices(3, 6);
                    }
                case HybriaCurveSystem.CurveTypeEnum.S_Shaped:
                    {
                        return new List<Choice<int>>() {
                            new Choice<int>(4, "4"),
                            new Choice<int>(6, "6"),
                            new Choice<int>(8, "8")
                        };
                    }
                default:
                    {
                        return ChoiceHelper.GetIntegerChoices(3, 6);
                    }
            }
        }

        private IEnumerable<Choice<float>> GetShelvingHeightChoices()
        {
            // Offers heights from 24 to 54 in steps of 1, which includes the constructor's default
            // of 24.
            return ChoiceHelper.GetMeasureChoices(24, 54, 1);
        }

        private IEnumerable<Choice<int>> GetTiersChoices()
        {
            // The result is floored before the int cast. A height of 24 gives (24 - 3.265) / 8 =
            // 2.59, so the list runs 0 to 2; a height of 54 gives 6.34, so it runs 0 to 6. Because
            // heights start at 24, choiceMax is never negative.
            int choiceMax = (int)Math.Floor((ShelvingHeight.Value - 3.265F) / 8F);

            return ChoiceHelper.GetIntegerChoices(0, choiceMax);
        }

        private IEnumerable<Choice<HybriaCurveSystem.CurveTypeEnum>> GetCurveTypeChoices()
        {
            return new []
            {
                new Choice<HybriaCurveSystem.CurveTypeEnum>(HybriaCurveSystem.CurveTypeEnum.Concave, "Concave"),
                new Choice<HybriaCurveSystem.CurveTypeEnum>(HybriaCurveSystem.CurveTypeEnum.Convex, "Convex"),
                new Choice<HybriaCurveSystem.CurveTypeEnum>(HybriaCurveSystem.CurveTypeEnum.S_Shaped, "S-Shaped")
            };
        }

        private IEnumerable<Choice<HybriaCurveSystem.PanelsEnum>> GetEndPanelChoices()
        {
            // End panels can be left off entirely, but the back panel list below has no NoPanel
            // option.
            return new []
            {
                new Choice<HybriaCurveSystem.PanelsEnum>(HybriaCurveSystem.PanelsEnum.Plain, "Plain"),
                new Choice<HybriaCurveSystem.PanelsEnum>(HybriaCurveSystem.PanelsEnum.Perfortated, "Perfortated"),
                new Choice<HybriaCurveSystem.PanelsEnum>(HybriaCurveSystem.PanelsEnum.NoPanel, "No Panels")
            };
        }

        private IEnumerable<Choice<HybriaCurveSystem.PanelsEnum>> GetBackPanelChoices()
        {
            return new[]
            {
                new Choice<HybriaCurveSystem.PanelsEnum>(HybriaCurveSystem.PanelsEnum.Plain, "Plain"),
                new Choice<HybriaCurveSystem.PanelsEnum>(HybriaCurveSystem.PanelsEnum.Perfortated, "Perfortated")
            };
        }

        private IEnumerable<Choice<HybriaCurveSystem.TopsEnum>> GetTopsChoices()
        {
            return new[]
            {
                new Choice<HybriaCurveSystem.TopsEnum>(HybriaCurveSystem.TopsEnum.Steel, "Steel"),
                new Choice<HybriaCurveSystem.TopsEnum>(HybriaCurveSystem.TopsEnum.WoodBracketsOnly, "Wood Brackets Only")
            };
        }

        private IEnumerable<Choice<HybriaCurveSystem.WheelsEnum>> GetWheelsChoices()
        {
            return new[]
            {
                new Choice<HybriaCurveSystem.WheelsEnum>(HybriaCurveSystem.WheelsEnum.NoWheels, "No Wheels"),
                new Choice<HybriaCurveSystem.WheelsEnum>(HybriaCurveSystem.WheelsEnum.SwivelNoLock, "Swivel Wheels Without Lock"),
                new Choice<HybriaCurveSystem.WheelsEnum>(HybriaCurveSystem.WheelsEnum.SwivelLock, "Swivel Wheels With Lock")
            };
        }

        private IEnumerable<Choice<string>> GetColorsChoices()
        {
            return ChoiceHelper.GetColors(ColorChart.ChoosableColors);
        }

        private IEnumerable<Choice<string>> GetKickstripChoices()
        {
            // The stored strings are the keys INTERNALCOLOR and EXTERNALCOLOR, and the user sees
            // only the labels.
            return new []
            {
                new Choice<string>("INTERNALCOLOR", "Internal Color"),
                new Choice<string>("EXTERNALCOLOR", "External Color")
            };
        }

        private void SaveWindow()
        {
            // Closes the window with a true result; values reach the system only when Save is
            // called.
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            // Closes the window with a false result, and nothing on this path writes the fields
            // back to the system.
            UIService.CloseWindow(this, false);
        }
    }
}
