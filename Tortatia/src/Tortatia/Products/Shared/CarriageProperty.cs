/*
 * Wraps a Carriage in one property per editable option, for the editing pages to bind to. Most
 * fields are CustomOptionProperty wrappers around the carriage's option objects, some filled with
 * selectable values and display text. Six are field properties bound by member name to boolean
 * members. The constructor first brings the carriage length into line and ties its value and reel
 * value to the carriage's system, then sets every field, so the pages can read any of them once
 * construction returns.
 */
using Utils.Data;
using Tortatia.MoSystems.UpFront;
using Tortatia.MoSystems.Stationary;

namespace Tortatia.Products.Shared
{
    public class CarriageProperty
    {
        /// <summary>
        /// The wrapped carriage; every property below is built from its members.
        /// </summary>
        public Carriage Carriage;

        public CustomOptionProperty<bool> BackPanelExists;
        public CustomOptionProperty<bool> BackWoodPanelExists;
        public CustomOptionProperty<float> BumperLeft;
        public CustomOptionProperty<float> BumperRight;
        public CustomOptionProperty<CanopyTop.TypeEnum> CanopyTopType;
        public CustomOptionProperty<bool> CardHolders;
        public CustomOptionProperty<CarriageLength> CarriageLength;
        public CustomOptionProperty<bool> CloseBack;
        /// <summary>
        /// Plain Property rather than CustomOptionProperty: these six are created by
        /// FieldProperty.Create from a member name instead of from an option object.
        /// </summary>
        public Property<bool> DoubleFace;
        public Property<bool> FixedOnFloor;
        public CustomOptionProperty<bool> FrontPanelExists;
        public CustomOptionProperty<bool> FrontWoodPanelExists;
        public CustomOptionProperty<bool> FullBack;
        public CustomOptionProperty<HandleOption> HandleOption;
        public CustomOptionProperty<KickStripOption> KickStripOption;
        public Property<bool> LockKey;
        public CustomOptionProperty<bool> MechanicalSafetyBrake;
        public Property<bool> Mobile;
        public CustomOptionProperty<NoShelvingOption> NoShelvingOption;
        public Property<bool> SeperateLockKey;
        public CustomOptionProperty<ClosingSide.Side> SFClosedSide;
        public CustomOptionProperty<float> ShelfDepth;
        public CustomOptionProperty<ShelfSupportOption> ShelfSupportOption;
        public CustomOptionProperty<float> ShelvingHeight;
        public Property<bool> Tandem;
        public CustomOptionProperty<UpFrontOptions> UpFrontOptions;

        public CarriageProperty(Carriage carriage)
        {
            Carriage = carriage;

            // A length that is not custom gets its reel value overwritten by a copy of the
            // selected value, so the two agree before editing; a custom length keeps its own reel
            // value.
            if (!Carriage.CarriageLength.Custom)
                Carriage.CarriageLength.ReelValue.Copy(Carriage.CarriageLength.Value);

            // Both value and reel value are tied to the carriage's system; CarriageShelvingPage
            // repeats this step for the length.
            Carriage.CarriageLength.Value.SetSystem(Carriage.System);
            Carriage.CarriageLength.ReelValue.SetSystem(Carriage.System);

            CanopyTopType = new CustomOptionProperty<CanopyTop.TypeEnum>(carriage.CanopyTopType);
            CanopyTopType.Add(carriage.System.GetCanopyTopChoices());

            // Bound by name through nameof, so renaming a Carriage member changes these strings
            // with it at compile time.
            DoubleFace = FieldProperty<bool>.Create(carriage, nameof(Carriage.IsDoubleFace));
            Mobile = FieldProperty<bool>.Create(carriage, nameof(Carriage.IsMobile));
            Tandem = FieldProperty<bool>.Create(carriage, nameof(Carriage.IsTandem));
            FixedOnFloor = FieldProperty<bool>.Create(carriage, nameof(Carriage.IsFixedOnFloor));
            LockKey = FieldProperty<bool>.Create(carriage, nameof(Carriage.HasLockKey));
            SeperateLockKey = FieldProperty<bool>.Create(carriage, nameof(Carriage.SeperateLockKey));

            // Bumpers
            BumperLeft = new CustomOptionProperty<float>(carriage.BumperLeft);
            // The same bumper list fills both sides, each value labelled with the current measure
            // system's formatting of that number, so the left and right choices match.
            foreach (var b in carriage.System.AvailableBumpers(carriage.System))
                BumperLeft.Add(b, Foundation.UnitSystem.Current.MeasureSystem.Format(b));

            BumperRight = new CustomOptionProperty<float>(carriage.BumperRight);
            foreach (var b in carriage.System.AvailableBumpers(carriage.System))
                BumperRight.Add(b, Foundation.UnitSystem.Current.MeasureSystem.Format(b));

            MechanicalSafetyBrake = new CustomOptionProperty<bool>(carriage.MechanicalSafetyBrake);
            FullBack = new CustomOptionProperty<bool>(carriage.FullBack);
            CloseBack = new CustomOptionProperty<bool>(carriage.CloseBack);
            CardHolders = new CustomOptionProperty<bool>(carriage.CardHolders);
            FrontPanelExists = new CustomOptionProperty<bool>(carriage.FrontPanel.Exists);
            FrontWoodPanelExists = new CustomOptionProperty<bool>(carriage.FrontPanel.WoodPanelOption.Exists);
            BackPanelExists = new CustomOptionProperty<bool>(carriage.BackPanel.Exists);
            BackWoodPanelExists = new CustomOptionProperty<bool>(carriage.BackPanel.WoodPanelOption.Exists);

            //Height
            ShelvingHeight = new CustomOptionProperty<float>(carriage.ShelvingHeight);
            // Heights and depths come from the system's choices and are labelled with the current
            // measure system's formatting of each value.
            foreach (var h in Carriage.System.GetChoices().AvailableHeights)
                ShelvingHeight.Add(h, Foundation.UnitSystem.Current.MeasureSystem.Format(h));

            //Depth
            ShelfDepth = new CustomOptionProperty<float>(carriage.ShelfDepth);
            foreach (var d in Carriage.System.GetChoices().AvailableShelfDepths)
                ShelfDepth.Add(d, Foundation.UnitSystem.Current.MeasureSystem.Format(d));

            //Closed side
            SFClosedSide = new CustomOptionProperty<ClosingSide.Side>(carriage.SFClosedSide);
            // Only two closing sides are offered, labelled in plain text.
            SFClosedSide.Add(ClosingSide.Side.Left, "Left");
            SFClosedSide.Add(ClosingSide.Side.Right, "Right");

            // These wrappers, like the boolean ones above, get no list of choices here.
            ShelfSupportOption = new CustomOptionProperty<ShelfSupportOption>(carriage.ShelfSupportOption);
            CarriageLength = new CustomOptionProperty<CarriageLength>(carriage.CarriageLength);
            HandleOption = new CustomOptionProperty<HandleOption>(carriage.HandleOption);
            NoShelvingOption = new CustomOptionProperty<NoShelvingOption>(carriage.NoShelvingOption);
            // Up-front options come from the front panel's up-front section, not directly from the
            // carriage.
            UpFrontOptions = new CustomOptionProperty<UpFrontOptions>(carriage.FrontPanel.UpFrontSection.Options);

            // KickStrip option
            this.KickStripOption = new CustomOptionProperty<KickStripOption>(carriage.KickStrip);
        }
    }
}
