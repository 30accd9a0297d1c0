/*
 * Holds interop layouts and constants for the GDI calls in GdiImports. LOGBRUSH and BLENDFUNCTION
 * mirror native structures field for field. The uint raster constants match the uint operation
 * parameter of the BitBlt and PatBlt imports. No member holds state: each one is a value type or a
 * compile-time constant.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Sunisoft.IrisSkin {
	internal class GdiDefinitions {
		public GdiDefinitions(){
		}
		/// <summary>
		/// Sequential layout keeps the three uint fields in declared order, so the struct can go by
		/// ref to CreateBrushIndirect. Reordering or retyping a field changes what the native side
		/// reads.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
			public struct LOGBRUSH
		{
			/// <summary>
			/// Defines the brush style for the LOGBRUSH structure. It can be one of the following enumeration types:
			/// </summary>
			public uint lbStyle;

			/// <summary>
			/// Defines the brush color for the LOGBRUSH structure.
			/// </summary>
			public uint lbColor;

			/// <summary>
			/// Defines the brush hatch style for the LOGBRUSH structure.
			/// </summary>
			public uint lbHatch;

			public LOGBRUSH(uint lbStyle, uint lbColor, uint lbHatch)
			{
				this.lbStyle  = lbStyle;
				this.lbColor  = lbColor;
				this.lbHatch  = lbHatch;
			}

			/// <summary>
			/// Prints the raw numbers for debugging. The color shows as one unsigned integer, not
			/// split into channels.
			/// </summary>
			public override string ToString()
			{
				return String.Format("lbStyle={0}, lbColor={1}, lbHatch={2}", 
					this.lbStyle, 
					this.lbColor, 
					this.lbHatch);
			}
		} // STRUCT: LOGBRUSH

		/// <summary>
		/// From WinGDI.h (systemwide)
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
			public struct BLENDFUNCTION
		{
			/// <summary>
			/// Four single-byte fields in sequential order pack into four bytes, and native callers
			/// depend on that order staying as declared.
			/// </summary>
			public byte BlendOp;
			public byte BlendFlags;
			public byte SourceConstantAlpha;
			public byte AlphaFormat;

			public BLENDFUNCTION(byte blendOp, byte blendFlags, byte sourceConstantAlpha, byte alphaFormat)
			{
				this.BlendOp=blendOp;
				this.BlendFlags = blendFlags;
				this.SourceConstantAlpha = sourceConstantAlpha;
				this.AlphaFormat = alphaFormat;
			}

			public override string ToString()
			{
				return String.Format("BlendOp={0}, BlendFlags={1}, SourceConstantAlpha={2}, AlphaFormat={3}", 
					this.BlendOp, 
					this.BlendFlags, 
					this.SourceConstantAlpha, 
					this.AlphaFormat);
			}
		} // STRUCT: BLENDFUNCTION
		
		/// <summary>
		/// Values are not unique across names: ValueSix, ValueEight and ValueNine all equal 1.
		/// Comparisons against these constants cannot tell those names apart.
		/// </summary>
		public const int ValueOne = 1;
		public const int ValueTwo = 2;
		public const int ValueThree = 3;
		public const int ValueFour = 4;
		public const int ValueFive = 5;
		public const int ValueSix = 1;
		public const int ValueSeven = 5;
		public const int ValueZero = 0;
		public const int ValueEight = 1;
		public const int ValueNine = 1;
		public const int ValueTen = 2;
		public const int ValueEleven = 3;
		public const int ValueTwelve = 4;
		public const int ValueThirteen = 5;
		public const int ValueFourteen = 6;
		public const int ValueFifteen = 7;
		public const int ValueSixteen = 8;
		public const int ValueSeventeen = 9;
		/// <summary>
		/// Typed uint to match the uint raster-operation parameters of BitBlt and PatBlt, so they
		/// pass without a cast.
		/// </summary>
		public const uint RasterSrcCopy = 13369376u;
		public const uint RasterSrcPaint = 15597702u;
		public const uint RasterSrcAnd = 8913094u;
		public const uint RasterSrcInvert = 6684742u;
		public const uint RasterSrcErase = 4457256u;
		public const uint RasterNotSrcCopy = 3342344u;
		public const uint RasterNotSrcErase = 1114278u;
		public const uint RasterMergeCopy = 12583114u;
		public const uint RasterMergePaint = 12255782u;
		public const uint RasterPatCopy = 15728673u;
		public const uint RasterPatPaint = 16452105u;
		public const uint RasterPatInvert = 5898313u;
		public const uint RasterDstInvert = 5570569u;
		public const uint RasterBlackness = 66u;
		public const uint RasterWhiteness = 16711778u;
		/// <summary>
		/// Bit31Flag is 2^31, the top bit of a 32-bit uint, and Bit30Flag is 2^30, the bit below
		/// it. Both suit masking with &amp; on uint values.
		/// </summary>
		public const uint Bit31Flag = 2147483648u;
		public const uint Bit30Flag = 1073741824u;
	}
}
