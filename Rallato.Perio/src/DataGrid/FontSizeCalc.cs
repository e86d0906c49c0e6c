using System;
using System.Drawing;

namespace Rallato.Perio.DataGrid {
	/// <summary>
	/// This class is used to determine Font size to fit a space.
	/// </summary>
	public class FontSizeCalc {
		// member declaration
		private System.Windows.Forms.Label label1;
		
		public FontSizeCalc() {
			// The label is never shown. It only supplies a Graphics to measure text with.
			label1 = new System.Windows.Forms.Label();
		}

		/// <summary>
		/// Determine if string will fit in passed in area.
		/// </summary>
		public bool WillStringFitInRectangle(Font orgFont, string str, Rectangle rect) {
			Rectangle size =  GetRectangleThatFitsFont(orgFont, str);
			// The measured height is scaled by 0.7, so text that is 20 units tall still fits a
			// 14-unit-high rectangle. Width gets no such allowance.
			if (size.Height*.7 <= rect.Height && size.Width <= rect.Width)
				return true;
			else return false;
		}

		public Rectangle GetRectangleThatFitsFont(Font orgFont, string str) {
			//
			// get area need without considering if the value will fit in
			//    a smaller font size
			//
			//	get area (which we did with orgFont, and store in myRect)
			using (Graphics g = label1.CreateGraphics())
			// Adding 0.9999999 and truncating rounds a positive size up, so 37.2 becomes 38 and
			// 37.0 stays 37.
			return new Rectangle(0,0,(int)(g.MeasureString(str,orgFont).Width + 0.9999999f),(int)(g.MeasureString(str, orgFont).Height + 0.9999999f));

		}

		/// <summary>
		/// Both the spare width and the spare height must be strictly positive here, with no 0.7
		/// height allowance. The result is a whole point size from 1 to 50.
		/// </summary>
		public float GetFontThatFitsRect(Font orgFont, string str, System.Drawing.Rectangle rect) {
			int currentFontSize;
			int maxLoopFontSize;
			int minLoopFontSize;
			float finalFontSize = 0;
			// 1. Initialize local variables
			currentFontSize = (int)(orgFont.Size); // Get orig font size
			maxLoopFontSize = 50;
			minLoopFontSize = 0;
			try {
				Font testFont = new Font(orgFont.Name, orgFont.Size, orgFont.Style);
				using (Graphics g = label1.CreateGraphics()) {
				if ((rect.Width - g.MeasureString(str, testFont).Width) > 0 && 
					(rect.Height - g.MeasureString(str, testFont).Height) > 0) {
					// We have to make string bigger
					finalFontSize = currentFontSize;
					// Start with sizes that are bigger than current
					for (int i = (currentFontSize+1); i <= maxLoopFontSize; i++) {
						testFont.Dispose();
						testFont = new Font(orgFont.Name, i, orgFont.Style);
						if (((rect.Width - g.MeasureString(str, testFont).Width) <= 0) || 
									((rect.Height - g.MeasureString(str, testFont).Height) <= 0)) {
							// Went too big, set back towards the min 
							finalFontSize = i-1;
							break;
						}
						else { // Still fits in the rect, so it becomes our final font size
							finalFontSize = i;
						}
					}
				}
					// String is too Big here. We have to shrink.
				else {  //start with current font size and shrink to fit rect
					// Shrinking stops at 1. If nothing fits, finalFontSize stays 0 and is raised
					// to 1 below.
					for (int i = currentFontSize-1; i > minLoopFontSize; i--) {
						testFont.Dispose();
						testFont = new Font(orgFont.Name, i, orgFont.Style);
						if ((rect.Width - g.MeasureString(str, testFont).Width) > 0 && 
									(rect.Height - g.MeasureString(str, testFont).Height) > 0) {
							finalFontSize = i;
							break;
						}
					}
				}
				}
				testFont.Dispose();
				if (finalFontSize < 1) finalFontSize = 1; // set a very tiny font
			}
			catch (Exception) {
				// Any exception while creating fonts or measuring yields size 8.
				finalFontSize = 8;
			}
			return finalFontSize;
		}
		//
		// Overloaded method to determine font size that will just fit in a
		//   specific width and height of a cell.
		//
		//  Patch for Windows Server 2003 distortion for text display
		//  -Changes included: rect.Height >=0 changed  to rect.Height >= 70%
		public float GetFontThatFitsRect(Font orgFont, string str, float width, float height) {
			RectangleF myRectF = new RectangleF(0, 0, width, height);
			// This delegates to the RectangleF overload, so the 0.7 height allowance applies.
			return GetFontThatFitsRect(orgFont, str, myRectF);
		}

		/// <summary>
		/// This follows the same steps as the Rectangle overload, except that the measured height
		/// is scaled by 0.7 before it is compared with the cell height.
		/// </summary>
		public float GetFontThatFitsRect(Font orgFont, string str, System.Drawing.RectangleF rectF) {
			int currentFontSize;
			int maxLoopFontSize;
			int minLoopFontSize;
			float finalFontSize = 0;
			// 1. Initialize local variables
			currentFontSize = (int)(orgFont.Size); // Get orig font size
			maxLoopFontSize = 50;
			minLoopFontSize = 0;
			try {
				Font testFont = new Font(orgFont.Name, orgFont.Size, orgFont.Style);
				using (Graphics g = label1.CreateGraphics()) {
				// A measured height of 20 counts as fitting any cell taller than 14.
				if ((rectF.Width - g.MeasureString(str, testFont).Width) > 0 && 
					(rectF.Height - (g.MeasureString(str, testFont).Height*.7)) > 0) {   // P11796
					// We have to make string bigger
					finalFontSize = currentFontSize;
					// Start with sizes that are bigger than current
					for (int i = (currentFontSize+1); i <= maxLoopFontSize; i++) {
						testFont.Dispose();
						testFont = new Font(orgFont.Name, i, orgFont.Style);
						if (((rectF.Width - g.MeasureString(str, testFont).Width) <= 0) || 
									((rectF.Height -(g.MeasureString(str, testFont).Height*.7)) <= 0)) {  // P11796
							// Went too big, set back towards the min 
							finalFontSize = i-1;
							break;
						}
						else { // Still fits in the rect, so it becomes our final font size
							finalFontSize = i;
						}
					}
				}
					// String is too Big here. We have to shrink.
				else {  //start with current font size and shrink to fit rect
					for (int i = currentFontSize-1; i > minLoopFontSize; i--) {
						testFont.Dispose();
						testFont = new Font(orgFont.Name, i, orgFont.Style);
						if ((rectF.Width - g.MeasureString(str, testFont).Width) > 0 && 
									(rectF.Height - (g.MeasureString(str, testFont).Height)*.7) > 0) {  // P11796
							finalFontSize = i;
							break;
						}
					}
				}
				}
				testFont.Dispose();
				if (finalFontSize < 1) finalFontSize = 1; // set a very tiny font
			}
			catch (Exception) {
				finalFontSize = 8;
			}
			return finalFontSize;
		}		
	}
}
