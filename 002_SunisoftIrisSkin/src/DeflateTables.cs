namespace Sunisoft.IrisSkin
{
	/// <summary>
	/// The fixed tables of deflate (RFC 1951) that ZipEntryExtractor and HuffmanTable read, and the
	/// CRC-32 table of the zip password cipher.
	/// </summary>
	internal static class DeflateTables
	{
		/// <summary>
		/// The order in which a dynamic block stores the lengths of the 19 code length codes.
		/// </summary>
		public static byte[] CodeLengthOrder = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };

		/// <summary>
		/// Extra bits of the length symbols 257 to 287.
		/// </summary>
		public static byte[] LengthExtraBits = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0, 0, 0 };

		/// <summary>
		/// Extra bits of the distance symbols 0 to 31.
		/// </summary>
		public static byte[] DistanceExtraBits = { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13, 0, 0 };

		/// <summary>
		/// Each byte with its eight bits in reverse order.
		/// </summary>
		public static byte[] ReversedBits = new byte[256];

		/// <summary>
		/// Masks of the low i + 1 bits.
		/// </summary>
		public static int[] LowBitMasks = new int[32];

		/// <summary>
		/// Powers of two, 1 &lt;&lt; n.
		/// </summary>
		public static int[] PowersOfTwo = new int[16];

		/// <summary>
		/// Code lengths of the fixed literal/length code. ZipEntryExtractor overwrites the first 32
		/// with 5, the fixed distance code, once it has built the literal table.
		/// </summary>
		public static int[] FixedCodeLengths = new int[288];

		/// <summary>
		/// The CRC-32 table (polynomial 0xEDB88320).
		/// </summary>
		public static uint[] CrcTable = new uint[256];

		/// <summary>
		/// Base lengths of the length symbols 257 to 284.
		/// </summary>
		public static ushort[] LengthBases = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227 };

		/// <summary>
		/// Base distances of the distance symbols 0 to 29.
		/// </summary>
		public static ushort[] DistanceBases = { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };

		static DeflateTables()
		{
			for (int i = 0; i < 256; i++)
			{
				int reversed = 0;
				uint crc = (uint)i;
				for (int bit = 0; bit < 8; bit++)
				{
					reversed |= ((i >> bit) & 1) << (7 - bit);
					crc = ((crc & 1) != 0) ? (0xEDB88320u ^ (crc >> 1)) : (crc >> 1);
				}
				ReversedBits[i] = (byte)reversed;
				CrcTable[i] = crc;
			}
			for (int i = 0; i < LowBitMasks.Length; i++)
			{
				LowBitMasks[i] = (int)((1L << (i + 1)) - 1);
			}
			for (int i = 0; i < PowersOfTwo.Length; i++)
			{
				PowersOfTwo[i] = 1 << i;
			}
			for (int i = 0; i < FixedCodeLengths.Length; i++)
			{
				FixedCodeLengths[i] = (i < 144) ? 8 : (i < 256) ? 9 : (i < 280) ? 7 : 8;
			}
		}
	}
}
