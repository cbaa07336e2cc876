/*
 * Backs a dialog that edits a shelf group's face setup, names and colors. Initialize copies the
 * group's current values into backing fields and raises a single NotifyAll. After that, while
 * CustomizeRight is off, the setters keep the right name and color following the left ones. Accept
 * writes everything back only if the left name is unique, then closes the window with true; Cancel
 * closes it with false. The Reset commands and Accept need Initialize to have set the group first.
 */
using System.Drawing;
using Foundation;
using Foundation.Windows;

namespace Tortatia.Products.Shared {
    public class GroupShelfViewModel : NotifyObject {
        public string Title { get; }

        private GroupShelf _GroupShelf;
        /// <summary>
        /// The double-face state at load time. Accept compares against it so that ChangeDoubleFace
        /// runs only when the setting actually changed.
        /// </summary>
        private bool _InitialDoubleFace;
        private bool _DifferentFace;
        private string _LeftName;
        private string _RightName;
        private bool _CustomizeRight;
        private Color _LeftColor;
        private Color _RightColor;
        private bool _NameError;

        public bool DifferentFace {
            get => _DifferentFace;
            set {
                _DifferentFace = value;
                NotifyProperties(nameof(DifferentFace));
                // CanCustomizeRight is derived from DifferentFace, so its change has to be
                // announced as well.
                NotifyProperties(nameof(CanCustomizeRight));
            }
        }
        public string LeftName {
            get => _LeftName;
            set {
                _LeftName = value;
                NotifyProperties(nameof(LeftName));
                // While the right side is not customized it follows the left side; for example,
                // left name A gives right name A*.
                if (!CustomizeRight) {
                    RightName = value + "*";
                }
            }
        }
        public string RightName {
            get => _RightName;
            set {
                _RightName = value;
                NotifyProperties(nameof(RightName));
            }
        }
        public bool CanCustomizeRight => DifferentFace;
        public bool CustomizeRight {
            get => _CustomizeRight;
            set {
                _CustomizeRight = value;
                NotifyProperties(nameof(CustomizeRight));
                // Turning customization off immediately overwrites the right name and color with
                // values taken from the left.
                if (!value) {
                    SyncRightFromLeft();
                }
            }
        }
        public Color LeftColor {
            get => _LeftColor;
            set {
                _LeftColor = value;
                NotifyProperties(nameof(LeftColor));
                if (!CustomizeRight) {
                    RightColor = value;
                }
            }
        }
        public Color RightColor {
            get => _RightColor;
            set {
                _RightColor = value;
                NotifyProperties(nameof(RightColor));
            }
        }
        public bool NameError {
            get => _NameError;
            set {
                _NameError = value;
                NotifyProperties(nameof(NameError));
            }
        }

        public DelegateCommand AcceptCommand { get; }
        public DelegateCommand CancelCommand { get; }
        public DelegateCommand SelectLeftColorCommand { get; }
        public DelegateCommand ResetLeftColorCommand { get; }
        public DelegateCommand SelectRightColorCommand { get; }
        public DelegateCommand ResetRightColorCommand { get; }

        public GroupShelfViewModel() {
            Title = "Shelf Configuration Properties ...";
            AcceptCommand = new DelegateCommand(Accept);
            CancelCommand = new DelegateCommand(Cancel);
            SelectLeftColorCommand = new DelegateCommand(SelectLeftColor);
            ResetLeftColorCommand = new DelegateCommand(ResetLeftColor);
            SelectRightColorCommand = new DelegateCommand(SelectRightColor);
            ResetRightColorCommand = new DelegateCommand(ResetRightColor);
        }

        public void Initialize(GroupShelf groupShelf) {
            _GroupShelf = groupShelf;
            // Backing fields are set directly, so the setters' mirroring and per-property
            // notifications do not run partway through loading.
            _InitialDoubleFace = groupShelf.IsDoubleFace;
            _DifferentFace = groupShelf.IsDoubleFace;
            _CustomizeRight = groupShelf.CustomizeRight;
            _LeftName = groupShelf.GetLeftName();
            _LeftColor = groupShelf.GroupShelfColor;
            if (groupShelf.CustomizeRight) {
                _RightName = !string.IsNullOrEmpty(groupShelf.RightName)
                    ? groupShelf.RightName
                    : groupShelf.GetLeftName() + "*";
                // A right color with zero alpha counts as unset, and the group color is shown
                // instead. Accept stores zero alpha this way when the right side is not
                // customized.
                _RightColor = groupShelf.RightColor.A == 0
                    ? groupShelf.GroupShelfColor
                    : groupShelf.RightColor;
            }
            else {
                _RightName = _LeftName + "*";
                _RightColor = _LeftColor;
            }
            NotifyAll();
        }

        private void SyncRightFromLeft() {
            RightName = LeftName + "*";
            RightColor = LeftColor;
        }

        private void SelectLeftColor() {
            var color = UIService.PickColor(LeftColor);
            // A null result from the picker leaves the color unchanged.
            if (color != null) {
                LeftColor = (Color)color;
            }
        }
        private void ResetLeftColor() {
            LeftColor = _GroupShelf.GetDefaultColor();
        }
        private void SelectRightColor() {
            var color = UIService.PickColor(RightColor);
            if (color != null) {
                RightColor = (Color)color;
            }
        }
        private void ResetRightColor() {
            RightColor = _GroupShelf.GetDefaultColor();
        }

        /// <summary>
        /// Stores any color that is not fully transparent at alpha 128; for example, (255, 200, 0,
        /// 0) becomes (128, 200, 0, 0). Fully transparent colors, including Color.Empty, are kept
        /// as they are so they still read as unset. Applying this again to a stored color gives the
        /// same value.
        /// </summary>
        private static Color ToStoredColor(Color color) {
            if (color.A != 0) {
                return Color.FromArgb(128, color);
            }
            return color;
        }

        private void Accept() {
            if (_GroupShelf.IsNameUnique(LeftName)) {
                // Right-side values are kept only when the faces differ and customization is on.
                // Otherwise the right name is reset to the left name plus * and the right color is
                // cleared.
                var newRight = DifferentFace && CustomizeRight;
                if (DifferentFace != _InitialDoubleFace) {
                    _GroupShelf.ChangeDoubleFace(DifferentFace);
                }
                _GroupShelf.GroupShelfColor = ToStoredColor(LeftColor);
                _GroupShelf.LeftName = LeftName;
                _GroupShelf.CustomizeRight = newRight;
                if (newRight) {
                    _GroupShelf.RightName = RightName;
                    _GroupShelf.RightColor = ToStoredColor(RightColor);
                }
                else {
                    _GroupShelf.RightName = LeftName + "*";
                    _GroupShelf.RightColor = Color.Empty;
                }
                UIService.CloseWindow(this, true);
            }
            else {
                // The window stays open, and the flag is raised through NotifyProperties.
                NameError = true;
            }
        }
        private void Cancel() {
            UIService.CloseWindow(this, false);
        }
    }
}
