/*
 * Turns a list of code lengths into a flat lookup table. The next MaxCodeLength input bits, least
 * significant first, index an entry that packs the symbol in bits 0-15, its code length in bits
 * 16-23 and its extra-bit count from bit 24 up.
 */
namespace Sunisoft.IrisSkin {
	internal class HuffmanTable
{
		private int defaultMaxCodeLength;
		private int maxCodeLength;
		private int[] table;

		public int MaxCodeLength
{
			get {
				return this.maxCodeLength;
			}
		}

		public HuffmanTable(int defMaxCodeLen) {
			this.defaultMaxCodeLength=defMaxCodeLen;
		}

		public void BuildTable(int[] lengths,int offset,int count,byte[] extraBits,int extraBase) {
			int[] lengthCounts=new int[16];
			int[] nextCodes=new int[16];
			this.maxCodeLength=0;
			for (int i=0;i < count;i++) {
				int length=lengths[i+offset];
				if (length > this.maxCodeLength) {
					this.maxCodeLength=length;
				}
				lengthCounts[length]++;
			}
			int tableSize=DeflateTables.PowersOfTwo[this.maxCodeLength];
			this.table=new int[tableSize*4];
			int limit=tableSize;
			for (int j=0;j < tableSize*4;j++) {
				this.table[j]=0;
			}
			int code=0;
			lengthCounts[0]=0;
			// Canonical code assignment. The shift applies to the whole sum, so nextCodes[k] is
			// (nextCodes[k-1] + number of codes of length k-1) << 1. Clearing lengthCounts[0]
			// keeps zero-length symbols from taking codes.
			for (int k=1;k <= this.defaultMaxCodeLength;k++) {
				code=code+lengthCounts[k-1] << 1;
				nextCodes[k]=code;
			}
			int[] entries=this.table;
			for (int symbol=0;symbol < count;symbol++) {
				int codeLength=lengths[symbol+offset];
				if (codeLength != 0) {
					code=nextCodes[codeLength];
					int high=HuffmanTable.ShiftRightUnsigned(code & 65280,8);
					int low=(code & 255);
					int swap=high;
					high=DeflateTables.ReversedBits[low];
					low=DeflateTables.ReversedBits[swap];
					// Swapping the two bytes and bit-reversing each one reverses all 16 bits.
					// Shifting by 16-codeLength then leaves the code reversed in codeLength bits:
					// a length-3 code 110 becomes index 011 = 3.
					code=code - (code & 65535) + (high << 8) + low;
					code=HuffmanTable.ShiftRightUnsigned(code,16 - codeLength);
					int entry=symbol+(codeLength << 16);
					if (symbol >= extraBase) {
						entry+=extraBits[symbol-extraBase] << 24;
					}
					int step=DeflateTables.PowersOfTwo[codeLength];
					int index=code;
					// Fills every index whose low codeLength bits match. For example, index 3 with
					// step 8 under a 5-bit maximum fills 3, 11, 19 and 27.
					do {
						entries[index]=entry;
						index+=step;
					}
					while (index < limit);
					nextCodes[codeLength]++;
				}
			}
		}

		public int LookupCode(int index) {
			return this.table[index];
		}

		public static int ShiftRightUnsigned(int value,int count) {
			if (value > 0) {
				return (value >> (count & 31));
			}
			return (int)((uint)value >> (count & 31));
		}
	}
}
