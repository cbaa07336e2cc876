/*
 * Provides a base user control for editors that expose their value through Data, and a factory
 * that picks an editor by type. Also defines a menu command that shows a separator in both the
 * menu and the toolbar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utils.Core;
using Foundation;

namespace Utils.UI
{
	public class BarBreakCommand : MenuCommand
	{
		public BarBreakCommand()
		{
			ToolStripButton = new ToolStripSeparator();
			ToolStripMenuItem = new ToolStripSeparator();
		}
	}

	public class BaseControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		public int EmbeddedLevel;
		public Type Type;

		public virtual object Data { get { return null; } set { } }

		#region Создание объекта

		/// <summary>
		/// Strings and floats get a TextControl and enums an EnumControl. Exactly
		/// GenericCollection&lt;Object&gt;, or any other type, gets a full editor at level minus
		/// one while EmbeddedLevel is 0 or more, and a compact item control once it is negative.
		/// For example, level 0 yields an editor at level -1.
		/// </summary>
		public static BaseControl CreateItem(string Name, Type Type, int EmbeddedLevel)
		{
			if (Type == typeof(GenericCollection<Object>))
			{
				if (EmbeddedLevel >= 0)
					return new CollectionControl(Name, EmbeddedLevel - 1);
				else
					return new CollectionItemControl(Name);
			}

			if (Type == typeof(string))
				return new TextControl(Name, Type);

			if (Type == typeof(float))
				return new TextControl(Name, Type);

			if (Type.IsEnum)
				return new EnumControl(Name, Type);

			if (EmbeddedLevel >= 0)
				return new ObjectControl(Name, Type, EmbeddedLevel - 1);

			return new ObjectItemControl(Name);
		}

		protected void RaiseSaved() { }

		#endregion Создание объекта

		public BaseControl()
		{
			InitializeComponent();
			GlobalizationUI.Translate(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.Name = "AbstractControl";
			this.Size = new System.Drawing.Size(296, 16);
		}
	}
}
