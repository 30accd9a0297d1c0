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
		public int Signature;
		/// <summary>
		/// Number of this disk, 0.
		/// </summary>
		public ushort DiskNumber;
		public ushort CentralDirectoryDisk;
		public ushort DiskEntryCount;
		public ushort TotalEntryCount;
		public int CentralDirectorySize;
		public int CentralDirectoryOffset;
		public ushort CommentLength;
	}

	/// <summary>
	/// The same end record, as ExtractEntry reads it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct ZipArchiveHeader
	{
		public int Signature;
		public short DiskNumber;
		public short CentralDirectoryDisk;
		/// <summary>
		/// Entries on this disk.
		/// </summary>
		public short DiskEntryCount;
		/// <summary>
		/// Entries in all.
		/// </summary>
		public short TotalEntryCount;
		/// <summary>
		/// Size of the central directory.
		/// </summary>
		public int CentralDirectorySize;
		public int CentralDirectoryOffset;
		public short CommentLength;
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
		public int Signature;
		public short VersionMadeBy;
		public short VersionNeeded;
		/// <summary>
		/// Flags: 1 encrypted, 8 sizes and CRC in a data descriptor.
		/// </summary>
		public short Flags;
		/// <summary>
		/// Compression method, 8 for deflate.
		/// </summary>
		public short CompressionMethod;
		/// <summary>
		/// Last modified time (DOS).
		/// </summary>
		public short LastModTime;
		public short LastModDate;
		/// <summary>
		/// CRC-32 of the uncompressed data.
		/// </summary>
		public int Crc32;
		/// <summary>
		/// Compressed size.
		/// </summary>
		public int CompressedSize;
		/// <summary>
		/// Uncompressed size.
		/// </summary>
		public int UncompressedSize;
		/// <summary>
		/// Name length.
		/// </summary>
		public short NameLength;
		/// <summary>
		/// Extra field length.
		/// </summary>
		public short ExtraFieldLength;
		/// <summary>
		/// Comment length.
		/// </summary>
		public short CommentLength;
		public short DiskNumberStart;
		public short InternalAttributes;
		public int ExternalAttributes;
		/// <summary>
		/// Offset of the local header.
		/// </summary>
		public int LocalHeaderOffset;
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
		public int Signature;
		public short VersionNeeded;
		public short Flags;
		public short CompressionMethod;
		public short LastModTime;
		public short LastModDate;
		public int Crc32;
		public int CompressedSize;
		public int UncompressedSize;
		/// <summary>
		/// Name length.
		/// </summary>
		public short NameLength;
		/// <summary>
		/// Extra field length.
		/// </summary>
		public short ExtraFieldLength;
	}
}
