using System.Runtime.InteropServices;

namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// The outcome of ZipEntryExtractor.ExtractEntry. Only Success lets the skin be read.
	/// </summary>
	internal enum ExtractResult
	{
		Success = 0,
		Failed,
		InvalidPassword,
	}

	/// <summary>
	/// The byte that the last of the 12 bytes of the zip password header repeats.
	/// </summary>
	internal struct ZipCryptoCheck
	{
		/// <summary>
		/// Bits 24 to 31 of the value.
		/// </summary>
		public byte HighByte;

		public static ZipCryptoCheck FromValue(int value)
		{
			ZipCryptoCheck check = new ZipCryptoCheck();
			check.HighByte = (byte)(value >> 24);
			return check;
		}
	}

	/// <summary>
	/// The 22-byte end of central directory record, as FindEndOfCentralDirectory checks it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct ZipEndOfCentralDirectory
	{
		/// <summary>
		/// 0x06054B50.
		/// </summary>
		public int int_0;
		/// <summary>
		/// Number of this disk, 0.
		/// </summary>
		public ushort ushort_0;
		public ushort ushort_1;
		public ushort ushort_2;
		public ushort ushort_3;
		public int int_1;
		public int int_2;
		public ushort ushort_4;
	}

	/// <summary>
	/// The same end record, as ExtractEntry reads it: int_2 is the offset of the central directory
	/// and short_4 the length of the archive comment.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct ZipArchiveHeader
	{
		public int int_0;
		public short short_0;
		public short short_1;
		/// <summary>
		/// Entries on this disk.
		/// </summary>
		public short short_2;
		/// <summary>
		/// Entries in all.
		/// </summary>
		public short short_3;
		/// <summary>
		/// Size of the central directory.
		/// </summary>
		public int int_1;
		public int int_2;
		public short short_4;
	}

	/// <summary>
	/// A 46-byte central directory entry; its name follows it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct ZipCentralEntry
	{
		/// <summary>
		/// 0x02014B50.
		/// </summary>
		public int int_0;
		public short short_0;
		public short short_1;
		/// <summary>
		/// Flags: 1 encrypted, 8 sizes and CRC in a data descriptor.
		/// </summary>
		public short short_2;
		/// <summary>
		/// Compression method, 8 for deflate.
		/// </summary>
		public short short_3;
		/// <summary>
		/// Last modified time (DOS).
		/// </summary>
		public short short_4;
		public short short_5;
		/// <summary>
		/// CRC-32 of the uncompressed data.
		/// </summary>
		public int int_1;
		/// <summary>
		/// Compressed size.
		/// </summary>
		public int int_2;
		/// <summary>
		/// Uncompressed size.
		/// </summary>
		public int int_3;
		/// <summary>
		/// Name length.
		/// </summary>
		public short short_6;
		/// <summary>
		/// Extra field length.
		/// </summary>
		public short short_7;
		/// <summary>
		/// Comment length.
		/// </summary>
		public short short_8;
		public short short_9;
		public short short_10;
		public int int_4;
		/// <summary>
		/// Offset of the local header.
		/// </summary>
		public int int_5;
	}

	/// <summary>
	/// A 30-byte local file header; the name and the extra field follow it, then the data.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct ZipLocalHeader
	{
		/// <summary>
		/// The signature; a skin file starts "SK" where a zip starts "PK".
		/// </summary>
		public int int_0;
		public short short_0;
		public short short_1;
		public short short_2;
		public short short_3;
		public short short_4;
		public int int_1;
		public int int_2;
		public int int_3;
		/// <summary>
		/// Name length.
		/// </summary>
		public short short_5;
		/// <summary>
		/// Extra field length.
		/// </summary>
		public short short_6;
	}
}
