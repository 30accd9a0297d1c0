/*
 * Declares Gdi32 entry points for regions, memory device contexts, brushes, fonts, clipping and
 * block transfers. Structures from GdiDefinitions.LOGBRUSH, NativeRect.RECT and
 * Win32Definitions.LOGFONT go by ref, so the native side reads the caller's field layout. Handles
 * from the Create calls are native GDI objects outside garbage collection. Regions, brushes and
 * fonts are released through DeleteObject and memory DCs through DeleteDC. An object still
 * selected into a DC should be selected out before it is deleted.
 */
using System;
using System.Runtime.InteropServices;

namespace Sunisoft.IrisSkin {
	/// <summary>
	/// https://msdn.microsoft.com/de-de/library/windows/desktop/ms533940%28v=vs.85%29.aspx
	/// </summary>
	internal class GdiImports {
		//https://msdn.microsoft.com/de-de/library/windows/desktop/dd144934%28v=vs.85%29.aspx
		//http://pinvoke.net/default.aspx/coredll/CreateRoundRectRgn.html
		[DllImport("Gdi32.DLL", CharSet=CharSet.Auto)]
		public static extern IntPtr CreateRoundRectRgn(int nLeftRect,int nTopRect,int nRightRect,int nBottomRect,int nWidthEllipse,int nHeightEllipse);

		//http://pinvoke.net/default.aspx/gdi32/CreateRectRgn.html
		[DllImport("Gdi32.DLL", CharSet=CharSet.Auto)]
		public static extern IntPtr CreateRectRgn(int nLeftRect,int nTopRect,int nRightRect,int nBottomRect);

		//http://pinvoke.net/default.aspx/gdi32/DeleteObject.html
		[DllImport("Gdi32.DLL", CharSet=CharSet.Auto)]
		public static extern bool DeleteObject(IntPtr hObject);

		//http://pinvoke.net/default.aspx/gdi32/CreateCompatibleDC.html
		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)]
		public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

		//http://pinvoke.net/default.aspx/gdi32/DeleteDC.html
		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)] 
		public static extern bool DeleteDC(IntPtr hDC);

		//http://pinvoke.net/default.aspx/gdi32/SelectObject.html
		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)] 
		public static extern IntPtr SelectObject(IntPtr hDC,IntPtr hObject);

		/// <summary>
		/// Writes the combination of src1 and src2 into dest according to flags. dest must already
		/// be a valid region, for example one from CreateRectRgn. The int result reports the
		/// resulting region type, or failure.
		/// </summary>
		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)] 
		public static extern int CombineRgn(IntPtr dest,IntPtr src1,IntPtr src2,int flags);

		//http://pinvoke.net/default.aspx/gdi32/CreateRectRgnIndirect.html
		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)] 
		public static extern IntPtr CreateRectRgnIndirect(ref NativeRect.RECT rect);

		//http://pinvoke.net/default.aspx/gdi32/GetClipBox.html
		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)] 
		public static extern  int GetClipBox(IntPtr hDC, ref NativeRect.RECT rectBox);

		/// <summary>
		/// Passing IntPtr.Zero as hRgn removes the DC's clipping region. GDI uses a copy of the
		/// region passed in, so the caller still owns and deletes it.
		/// </summary>
		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)] 
		public static extern  int SelectClipRgn(IntPtr hDC,IntPtr hRgn);

		/// <summary>
		/// The returned brush handle is a new GDI object built from the LOGBRUSH fields and must be
		/// released with DeleteObject.
		/// </summary>
		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)] 
		public static extern IntPtr CreateBrushIndirect(ref GdiDefinitions.LOGBRUSH brush);

		/// <summary>
		/// Fills the rectangle with the brush currently selected into hDC, combined with the
		/// destination by the raster code in flags, such as the GdiDefinitions Raster constants.
		/// </summary>
		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)] 
		public static extern bool PatBlt(IntPtr hDC,int x,int y,int width,int height,uint flags);

		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)] 
		public static extern int SetBkMode(IntPtr hdc, int iBkMode);

		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)] 
		public static extern IntPtr CreateFontIndirect(ref Win32Definitions.LOGFONT lplf) ;

		//http://pinvoke.net/default.aspx/gdi32/BitBlt.html
		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)] 
		public static extern bool BitBlt(
			IntPtr hdcDest, // handle to destination DC
			int nXDest, 	// x-coord of destination upper-left corner
			int nYDest, 	// y-coord of destination upper-left corner
			int nWidth, 	// width of destination rectangle
			int nHeight,	// height of destination rectangle
			IntPtr hdcSrc,  // handle to source DC
			int nXSrc, 		// x-coordinate of source upper-left corner
			int nYSrc, 		// y-coordinate of source upper-left corner
			uint dwRop	   // raster operation code
			);

		/// <summary>
		/// The previous text color comes back in the same pointer-sized form as the color passed
		/// in.
		/// </summary>
		[DllImport("Gdi32.dll", CharSet=CharSet.Auto)] 
		public static extern IntPtr SetTextColor(IntPtr hdc,IntPtr crColor);
	}
}
