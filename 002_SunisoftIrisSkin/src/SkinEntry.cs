using System.Runtime.InteropServices;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// One record of the chain in SKINDATA.SK2, 77 bytes. The NativeHeader at offset 0 holds the
	/// offset of the first record in FirstEntryOffset; each record names its data and the next record,
	/// and a record whose NextOffset is 0 is the last of the chain. Offsets count from
	/// the start of SKINDATA.SK2.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
	internal struct SkinEntry
	{
		/// <summary>
		/// The key, as in Consts, padded with zeros.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
		public string Name;

		/// <summary>
		/// None: bitmap file bytes; Normal: a 32-bit colour; Hover: a one-byte flag.
		/// </summary>
		public ButtonState Kind;

		public int DataOffset;

		public int DataLength;

		public int NextOffset;
	}
}
