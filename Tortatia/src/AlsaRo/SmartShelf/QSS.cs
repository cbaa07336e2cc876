/*
 * Builds a smart shelf from a slotted shelf, an optional back stop, an optional front stop, an
 * optional reference shelf centered below, wire books and dividers. The setters only store values,
 * and every part size is derived in CreateDefaultDrawing, so the setters can be called in any
 * order before drawing. In full depth mode the depth is split into two halves, each with its own
 * bracket pair and divider row, and the back stop sits at mid-depth.
 */
using System.Collections;
using System.Drawing;
using DrawingNET;
using AlsaRo.Generic;
using ProductsNET;

namespace AlsaRo.SmartShelf {
	public class QSS : Product {
		private readonly SlottedBackStop backStop=new SlottedBackStop();
		private readonly FrontStop frontStop=new FrontStop();
		private readonly EndBracket leftBracket=new EndBracket();
		private readonly ReferenceShelf referenceShelf=new ReferenceShelf();
		private readonly EndBracket rightBracket=new EndBracket();
		private readonly Product shelf=new SlottedShelf();
		private float backStopHeight=5.5f;
		private bool hasBackStop;
		private bool hasFrontStop;
		private bool hasReferenceShelf;
		private float frontStopHeight;
		private int dividerCount;
		private float dividerHeight;
		private float referenceShelfWidth=24.0f;
		private bool fullDepth;
		/// <summary>
		/// Callers configure this option themselves; it reads this shelf's Size when it is drawn.
		/// </summary>
		public WireBookGroup WireBookOption;

		public QSS () {
			WireBookOption=new WireBookGroup(this);
		}
		/// <summary>
		/// The height is stored even when exists is false.
		/// </summary>
		public void SetBackHeight(bool exists, float height) {
			hasBackStop=exists;
			backStopHeight=height;
		}
		public void SetFrontStop(bool exists, float height) {
			hasFrontStop=exists;
			frontStopHeight=height;
		}		
		public void SetDividerCount(int count) {
			dividerCount=count;
		}		
		public void SetDividerHeight(float height) {
			dividerHeight=height;
		}
		public void SetFullDepth(bool value) {
			fullDepth=value;
		}		
		public void SetReferenceShelf(bool exists, float width) {
			hasReferenceShelf=exists;
			referenceShelfWidth=width;
		}
		protected override void CreateDefaultDrawing(Drawing drawing) {

			// Left Bracket
			if (fullDepth) {
				// The depth is halved because two brackets sit one behind the other at y 0 and
				// Depth/2: depth 24 gives two brackets 12 deep.
				leftBracket.SetSize(0.0f, Size.Depth/2, 0.0f);
				rightBracket.SetSize(0.0f, Size.Depth/2, 0.0f);
			} else {
				leftBracket.SetSize(0.0f, Size.Depth, 0.0f);
				rightBracket.SetSize(0.0f, Size.Depth, 0.0f);
			}
			
			// Shelf
			shelf.SetSize(Size.Width, Size.Depth, Size.Height);
	
			// Back Stop
			backStop.SetSize(Size.Width, 0.0f, backStopHeight);
	
			// Front Stop
			frontStop.SetSize(Size.Width, 0.0f, frontStopHeight);

			// Reference Shelf		
			referenceShelf.SetSize(referenceShelfWidth, Size.Depth, 0.750f);
			if (hasReferenceShelf){
				// The reference shelf is centered and lowered 1.0: shelf width 48 with a 24-wide
				// reference shelf starts at x 12.
				drawing.AddDrawing(referenceShelf.CreateDefaultDrawing(), (Size.Width - referenceShelf.Size.Width)/2, 0.0f, -1.0f);
			}
			
			// Wire Book Option
			drawing.AddDrawing(WireBookOption.CreateDefaultDrawing());
		
			// Right Bracket
			if (hasBackStop){
				// Both bracket sides are drawn only when a back stop is present.
				CreateDefaultDrawingRightBracket(drawing);
			}
			
			// Shelf
			drawing.AddDrawing(shelf.CreateDefaultDrawing());
					
			// Back Stop			
			if (fullDepth){
				// Back-half dividers are drawn first, then the back stop at mid-depth, then the
				// front-half dividers.
				CreateDefaultDrawingFullDepthDividersBack(drawing);
				if (hasBackStop){
					drawing.AddDrawing(backStop.CreateDefaultDrawing(), 0.0f, Size.Depth/2, Size.Height);
				}
				CreateDefaultDrawingFullDepthDividersFront(drawing);
			} else {
				if (hasBackStop){
					// The back stop sits at the rear edge, on top of the shelf's height.
					drawing.AddDrawing(backStop.CreateDefaultDrawing(), 0.0f, Size.Depth, Size.Height);
				}
				CreateDefaultDrawingBackToBackDividers(drawing);
			}
					
			// Left Bracket
			if (hasBackStop){
				CreateDefaultDrawingLeftBracket(drawing);
			}
			
			// Front Stop
			if (hasFrontStop) {
				// The front stop is drawn last, at the front edge, with the height given to
				// SetFrontStop.
				drawing.AddDrawing(frontStop.CreateDefaultDrawing(), 0.0f, 0.0f, 0.0f);
			}
		}
		
		/// <summary>
		/// Positions come from ShelfService over Size.Width; each divider is a new instance
		/// standing at z = Size.Height on the shelf.
		/// </summary>
		private void CreateDefaultDrawingBackToBackDividers(Drawing drawing){ 
			var dividerPositions = ShelfService.GetDividerPositions(Size.Width, dividerCount);
			foreach(float dividerPosition in dividerPositions) {
				Product divider=Create<Divider>(0.0f, Size.Depth, dividerHeight);
				drawing.AddDrawing(divider.CreateDefaultDrawing(), dividerPosition, 0.0f,Size.Height);
			}
		}
		/// <summary>
		/// The back row is made of half-depth dividers starting at mid-depth.
		/// </summary>
		private void CreateDefaultDrawingFullDepthDividersBack(Drawing drawing){ 
			var dividerPositions = ShelfService.GetDividerPositions(Size.Width, dividerCount);
			foreach(float dividerPosition in dividerPositions) {
				Product divider=Create<Divider>(0.0f, Size.Depth/2, dividerHeight);
				drawing.AddDrawing(divider.CreateDefaultDrawing(), dividerPosition, Size.Depth/2, Size.Height);
			}
		}
		/// <summary>
		/// The front row is made of half-depth dividers starting at the front edge.
		/// </summary>
		private void CreateDefaultDrawingFullDepthDividersFront(Drawing drawing){ 
			var dividerPositions = ShelfService.GetDividerPositions(Size.Width, dividerCount);
			foreach(float dividerPosition in dividerPositions) {
				Product divider=Create<Divider>(0.0f, Size.Depth/2, dividerHeight);
				drawing.AddDrawing(divider.CreateDefaultDrawing(), dividerPosition, 0.0f, Size.Height);
			}
		}
		
		private void CreateDefaultDrawingLeftBracket(Drawing drawing){
			if (fullDepth){
				// The left brackets sit 0.625 in from the left edge; the right ones mirror this at
				// Size.Width - 0.625.
				drawing.AddDrawing(leftBracket.CreateDefaultDrawing(), 0.625f, Size.Depth/2, 0.0f);
				drawing.AddDrawing(leftBracket.CreateDefaultDrawing(), 0.625f, 0.0f, 0.0f);
			} else {
				drawing.AddDrawing(leftBracket.CreateDefaultDrawing(), 0.625f, 0.0f, 0.0f);
			}
		}

		private void CreateDefaultDrawingRightBracket(Drawing drawing){
			if (fullDepth){
				drawing.AddDrawing(rightBracket.CreateDefaultDrawing(), Size.Width - 0.625f, Size.Depth/2, 0.0f);
				drawing.AddDrawing(rightBracket.CreateDefaultDrawing(), Size.Width - 0.625f, 0.0f, 0.0f);
			} else {
				drawing.AddDrawing(rightBracket.CreateDefaultDrawing(), Size.Width - 0.625f, 0.0f, 0.0f);
			}
		}			
	}
}
