/*
 * Edits a GenericSystem's Telletra options through a form and changes the system only if the user
 * confirms. Customize copies the flags and rails into a MyTelletra snapshot and binds check boxes,
 * a rail grid and an optional panel-height combo to it. Only when Open returns true are the values
 * written back and the rail list rebuilt. The return value tells the caller whether anything was
 * applied. MyRail is both a grid row and a Product with its own small edit form.
 */
using System;
using Tortatia.Products.Shared;
using MoDraw;
using System.Collections.Generic;
using Tortatia.MoClient;
using System.ComponentModel;

namespace Tortatia.MoSystems.Telletra
{
public class TelletraCustomize
{
	public static Boolean Customize(GenericSystem system)
	{
		// The snapshot's ZalviFenColumn is read from and written back to the system's
		// AutoZoneColumn.
		var myTelletra = new MyTelletra
		{
			FrontBumpers = system.FrontBumpers,
			LozierShelving = system.LozierShelving,
			HandleWithoutLockWithEnglishLabel = system.HandleWithoutLockWithEnglishLabel,
			ZalviFenColumn = system.AutoZoneColumn,
			CustomRails = system.CustomRails,
			TargetFrontBumpbers = system.TargetFrontBumpbers,
			TargetHandle = system.TargetHandle,
			TargetSafetyBrake = system.TargetSafetyBrake,
			TargetFloor = system.TargetFloor,
			TargetCarriage = system.TargetCarriage,
			TargetExtraRail = system.TargetExtraRail,
			CustomPanelHeight = system.CustomPanelHeight,
			Rails = new List<MyRail>()
		};
		// Rails are copied into new MyRail objects, so grid edits leave system.Rails alone until
		// the form is confirmed.
		foreach (Rail rail in system.Rails)
			myTelletra.Rails.Add(new MyRail { Position = rail.Position, AntiTip = rail.HasAntiTip });
		var uiform = new UIForm();
		// The second argument must match a MyTelletra property name exactly, or the box binds to
		// nothing.
		uiform.AddCheckBox(myTelletra, "CustomRails", "Rails", "Custom Rails");
		
		uiform.AddCheckBox(myTelletra, "FrontBumpers", "Carriages", "Front Bumpers");
		uiform.AddCheckBox(myTelletra, "LozierShelving", "Carriages", "Lozier Shelving");
		uiform.AddCheckBox(myTelletra, "HandleWithoutLockWithEnglishLabel", "Carriages", "Handle W/O Lock, With English Label");
		uiform.AddCheckBox(myTelletra, "ZalviFenColumn", "Carriages", "ZalviFen Column");

		uiform.AddCheckBox(myTelletra, "TargetFrontBumpbers", "Target", "Front Bumpers (+2\")");
		uiform.AddCheckBox(myTelletra, "TargetHandle", "Target", "Handle With Lock, With English Label");
		uiform.AddCheckBox(myTelletra, "TargetSafetyBrake", "Target", "Safety Brake with English Label");
		uiform.AddCheckBox(myTelletra, "TargetFloor", "Target", "Rear Floor (+3\")");
		// When this check is false, these two boxes are not shown and their values are written
		// back unchanged on confirm.
		if (MoClientAccess.IsTargetAdvanced())
		{
			uiform.AddCheckBox(myTelletra, "TargetCarriage", "Target", "Target Carriage / Rails");
			uiform.AddCheckBox(myTelletra, "TargetExtraRail", "Target", "Target Second Floor");
		}

		// The BindingList wraps myTelletra.Rails itself, so rows added or removed in the grid
		// change that list directly.
		uiform.AddGridView(new BindingList<MyRail>(myTelletra.Rails), "", "Rails", "Rails", 
			new[] { new FieldUIItem("Position", "", "Position") },
			new[] { new Choice(new MyRail(), "Rail") });
		
		// A value of 0 is offered as "Default"; the other choices are built from 12 and the
		// carriage height plus the highest shelving height.
		var heightChoices = new List<Choice> { new Choice(0.0f, "Default") };
		var carriageHeight = system.GetCarriageHeight();
		var shelvingHeight = system.GetHighestShelvingHeight();
		heightChoices.AddRange(Choice.CreateDimensionsFloat(12, carriageHeight + shelvingHeight));
		// Without this permission the combo is hidden and CustomPanelHeight keeps its old value
		// when written back.
		if (MoClientAccess.CanCustomizePanelHeight())
			uiform.AddComboBox(myTelletra, "CustomPanelHeight", "Other", "Panel Height", heightChoices);

		if (uiform.Open())
		{
			system.FrontBumpers = myTelletra.FrontBumpers;
			system.LozierShelving = myTelletra.LozierShelving;
			system.HandleWithoutLockWithEnglishLabel = myTelletra.HandleWithoutLockWithEnglishLabel;
			system.AutoZoneColumn = myTelletra.ZalviFenColumn;
			system.CustomRails = myTelletra.CustomRails;
			system.TargetFrontBumpbers = myTelletra.TargetFrontBumpbers;
			system.TargetHandle = myTelletra.TargetHandle;
			system.TargetSafetyBrake = myTelletra.TargetSafetyBrake;
			system.TargetFloor = myTelletra.TargetFloor;
			system.TargetCarriage = myTelletra.TargetCarriage;
			system.TargetExtraRail = myTelletra.TargetExtraRail;
			system.CustomPanelHeight = myTelletra.CustomPanelHeight;
			// The rails are replaced as a whole, with new Rail objects built from the edited rows
			// in grid order.
			system.Rails.Clear();
			foreach (MyRail myRail in myTelletra.Rails)			
				system.Rails.Add(new Rail
				{
					Position = myRail.Position, 
					HasAntiTip = myRail.AntiTip
				});

			return true;
		}
		// Cancelling leaves every system setting as it was.
		return false;
	}

	public class MyTelletra
	{
		public List<MyRail> Rails { get; set; }
		public bool CustomRails { get; set; }
		public bool FrontBumpers { get; set; }
		public bool LozierShelving { get; set; }
		public bool HandleWithoutLockWithEnglishLabel { get; set; }
		public bool ZalviFenColumn { get; set; }
		public bool TargetFrontBumpbers { get; set; }
		public bool TargetHandle { get; set; }
		public bool TargetSafetyBrake { get; set; }
		public bool TargetFloor { get; set; }
		public bool TargetCarriage { get; set; }
		public bool TargetExtraRail { get; set; }
		public float CustomPanelHeight { get; set; }
	}

	public class MyRail : Product
	{
		public float Position { get; set; }
		public bool AntiTip { get; set; }

		/// <summary>
		/// Returns the form's result, so a cancelled edit reports false to the grid.
		/// </summary>
		public override bool Edit()
		{
			var uiform = new UIForm();
			// Position choices run from 0 to 1000 in steps of 0.125.
			uiform.AddComboBox(this, "Position", "Rails", "Position", Choice.CreateDimensions(0, 1000, 0.125));
			uiform.AddCheckBox(this, "AntiTip", "Rails", "Anti-tip");
			return uiform.Open();
		}
	}
}
}
