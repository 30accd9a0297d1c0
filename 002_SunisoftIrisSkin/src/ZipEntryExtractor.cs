/*
 * Extracts one named entry from a ZIP archive, inflating its Deflate data and, when the entry is
 * flagged as encrypted, first undoing the traditional ZIP password encryption. ExtractFile opens
 * the files and calls ExtractEntry. ExtractEntry finds the end record, scans the central directory
 * for the name and seeks past the local header. If needed it decrypts the rest of the archive into
 * memory, then decodes Deflate blocks. All decoder state (bit buffer, input position, output
 * window position) lives in locals passed by ref through InflateBlock, ReadBits, PeekBits,
 * DropBits and CopyStoredBytes, so every helper advances the same cursor. Failures come back as
 * ExtractResult values rather than exceptions.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace Sunisoft.IrisSkin {
	internal class ZipEntryExtractor
{
		private const int EncryptionHeaderSize=12;
		private static HuffmanTable fixedLiteralTable;
		private static HuffmanTable fixedDistanceTable;

		/// <summary>
		/// Builds the fixed-code tables once. The literal table must be built first, because the
		/// loop then overwrites the first 32 entries of the shared FixedCodeLengths array with 5 so
		/// the same array serves as the distance lengths. Swapping the steps would corrupt one
		/// table.
		/// </summary>
		static ZipEntryExtractor() {
			fixedLiteralTable=new HuffmanTable(15);
			fixedLiteralTable.BuildTable(DeflateTables.FixedCodeLengths,0,288,DeflateTables.LengthExtraBits,257);
			for (int i=0;i < 32;i++) {
				DeflateTables.FixedCodeLengths[i]=5;
			}
			fixedDistanceTable=new HuffmanTable(15);
			fixedDistanceTable.BuildTable(DeflateTables.FixedCodeLengths,0,32,DeflateTables.DistanceExtraBits,0);
		}

		/// <summary>
		/// Writes the inflated bytes of the entry whose name matches entryName, ignoring case, to
		/// output. Password problems are raised as ArgumentException with message "Password" and
		/// mapped to InvalidPassword by the catch; every other exception becomes Failed. output
		/// must support Length, because the result is checked against the entry's size afterwards.
		/// </summary>
		public static ExtractResult ExtractEntry(Stream archive,string entryName,Stream output,string password) {
		ExtractResult result=ExtractResult.Success;
		ZipCentralEntry entry=new ZipCentralEntry();
		bool found=false;
		try {
			BinaryReader reader=new BinaryReader(archive);
			archive.Seek(0L,SeekOrigin.Begin);
			uint signature=reader.ReadUInt32();
			// Only the low 16 bits of the first four bytes are compared with the expected value.
			if ((signature & 65535)!=19283) {
				throw new Exception("not a zip file");
			}
			// Leaves the stream at the end record's start, so the next ReadStructure reads that
			// record as the archive header.
			long centralEnd=FindEndOfCentralDirectory(archive);
			if (centralEnd < 0L) {
				throw new Exception("invalid zip file");
			}
			ZipArchiveHeader header=(ZipArchiveHeader)ReadStructure(reader,typeof(ZipArchiveHeader),Marshal.SizeOf(typeof(ZipArchiveHeader)));
			if (header.CommentLength > 0) {
				archive.Seek(header.CommentLength,SeekOrigin.Begin);
			}
			// Entries are read from this offset until the stream reaches the end record's
			// position.
			archive.Seek(header.CentralDirectoryOffset,SeekOrigin.Begin);
			while (archive.Position < centralEnd) {
				entry=(ZipCentralEntry)ReadStructure(reader,typeof(ZipCentralEntry),Marshal.SizeOf(typeof(ZipCentralEntry)));
				byte[] nameBytes=reader.ReadBytes(entry.NameLength);
				// Skips the entry's extra field and comment so the next iteration starts at the
				// following entry.
				archive.Seek(entry.ExtraFieldLength+entry.CommentLength,SeekOrigin.Current);
				// Names are decoded with the system default code page and compared upper-cased;
				// the first match wins.
				if (Encoding.Default.GetString(nameBytes).ToUpper()==entryName.ToUpper()) {
					found=true;
					archive.Seek(entry.LocalHeaderOffset,SeekOrigin.Begin);
					ZipLocalHeader localHeader=(ZipLocalHeader)ReadStructure(reader,typeof(ZipLocalHeader),Marshal.SizeOf(typeof(ZipLocalHeader)));
					// Skips the local name and extra field so the stream sits at the entry's data
					// or its encryption header.
					archive.Seek(localHeader.NameLength,SeekOrigin.Current);
					if (localHeader.ExtraFieldLength > 0) {
						archive.Seek(localHeader.ExtraFieldLength,SeekOrigin.Current);
					}
					// Flag bit 0 marks an encrypted entry; a null or empty password is reported as
					// InvalidPassword.
					if ((entry.Flags & 1)!=0) {
						if ((password==null) || (password=="")) {
							throw new ArgumentException("Password");
						}
					}
					Stream source;
					if ((entry.Flags & 1)!=0) {
						// Fixed starting keys. Each password character, in order, is folded into
						// all three keys using the CRC table.
						int key0=305419896;
						int key1=591751049;
						int key2=878082192;
						int keyMultiplier=134775813;
						byte[] encryptedHeader=reader.ReadBytes(EncryptionHeaderSize);
						for (int i=1;i <= password.Length;i++) {
							int passwordChar=Convert.ToInt32(password[i-1]);
							key0=ZipEntryExtractor.LongToInt(DeflateTables.CrcTable[(key0 ^ passwordChar) & 255] ^ ZipEntryExtractor.ShiftRight(key0,8) & 16777215);
							key1+=(key0 & 255);
							key1=key1*keyMultiplier+1;
							key2=ZipEntryExtractor.LongToInt(DeflateTables.CrcTable[(key2 ^ ZipEntryExtractor.ShiftRight(key1,24)) & 255] ^ ZipEntryExtractor.ShiftRight(key2,8) & 16777215);
						}
						// Decrypting the 12-byte header also advances the keys, and the data after
						// it is decrypted from that advanced state.
						byte[] decryptedHeader=new byte[EncryptionHeaderSize];
						for (int j=0;j < EncryptionHeaderSize;j++) {
							int temp=(key2 & 65535 | 2);
							decryptedHeader[j]=ZipEntryExtractor.LowByte(encryptedHeader[j] ^ ZipEntryExtractor.ShiftRight(temp*(temp ^ 1),8));
							key0=ZipEntryExtractor.LongToInt(DeflateTables.CrcTable[(key0 ^ decryptedHeader[j]) & 255] ^ ZipEntryExtractor.ShiftRight(key0,8) & 16777215);
							key1+=(key0 & 255);
							key1=key1*keyMultiplier+1;
							key2=ZipEntryExtractor.LongToInt(DeflateTables.CrcTable[(key2 ^ ZipEntryExtractor.ShiftRight(key1,24)) & 255] ^ ZipEntryExtractor.ShiftRight(key2,8) & 16777215);
						}
						int checkValue;
						// With flag bit 3 set, the check value comes from the last-modified time
						// shifted into the upper half; otherwise it comes from the entry's CRC.
						if ((entry.Flags & 8)==8) {
							checkValue=entry.LastModTime << 16;
						} else {
							checkValue=entry.Crc32;
						}
						// Only the last decrypted header byte is compared; a mismatch counts as a
						// wrong password.
						if (ZipCryptoCheck.FromValue(checkValue).HighByte!=decryptedHeader[11]) {
							throw new ArgumentException("Password");
						}
						// Reads in 1024-byte chunks until a short read, so everything from the
						// entry's data to the end of the archive is decrypted into memory. The
						// keys pass by ref so the keystream continues across chunks.
						Stream decrypted=new MemoryStream();
						byte[] chunk=new byte[1024];
						int chunkLength=archive.Read(chunk,0,1024);
						while (chunkLength==1024) {
							ZipEntryExtractor.DecryptBuffer(chunk,1024,ref key0,ref key1,ref key2,keyMultiplier);
							decrypted.Write(chunk,0,1024);
							chunkLength=archive.Read(chunk,0,1024);
						}
						ZipEntryExtractor.DecryptBuffer(chunk,chunkLength,ref key0,ref key1,ref key2,keyMultiplier);
						decrypted.Write(chunk,0,chunkLength);
						decrypted.Position=0L;
						source=decrypted;
					} else {
						source=archive;
					}
					// 16 KB input buffer feeding a 32-bit bit buffer that is loaded four bytes at
					// a time, little-endian.
					byte[] inputBuffer=new byte[16384];
					// The window is 65536 plus 258 bytes, so a longest 258-byte match starting
					// just below windowLimit still fits. On reaching windowLimit, the first 32768
					// bytes are written out and the rest moved down, keeping 32 KB of history for
					// back-references.
					byte[] outputWindow=new byte[65794];
					int windowLimit=65536;
					int outputPosition=0;
					int storedLength=0;
					int shiftSize=0;
					int bitsNeeded=0;
					int peekedBits=0;
					int tableIndex=0;
					int tableEntry=0;
					int matchLength=0;
					int extraBits=0;
					int codeLength=0;
					int matchDistance=0;
					int copySource=0;
					int copyTarget=0;
					int symbol=0;
					// Holds the code-length code lengths first, then the literal/length and
					// distance lengths back to back.
					int[] codeLengths=new int[317];
					// Bit state carries over between blocks, since Deflate blocks are not
					// byte-aligned.
					int bitBuffer=0;
					int inputPosition=0;
					int inputEnd=0;
					int bitCount=0;
					int finalBlock;
					do {
						// Keeps at least 12 unread bytes, because the header reads below load
						// words straight from inputBuffer without refilling.
						if (inputEnd-inputPosition < 12) {
							ZipEntryExtractor.FillInputBuffer(source,inputBuffer,ref inputPosition,ref inputEnd);
						}
						if (bitCount==0) {
							bitBuffer=(inputBuffer[inputPosition] + (inputBuffer[inputPosition+1] << 8) + (inputBuffer[inputPosition+2] << 16) + (inputBuffer[inputPosition+3] << 24));
							inputPosition+=4;
							bitCount=32;
						}
						// Deflate block header, least significant bit first: 1 bit marks the final
						// block, then 2 bits give the type (0 stored, 1 fixed codes, 2 dynamic
						// codes).
						finalBlock=bitBuffer & 1;
						bitBuffer=ZipEntryExtractor.ShiftRight(bitBuffer,1);
						bitCount--;
						int blockType=ZipEntryExtractor.ReadBits(2,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
						if (blockType==0) {
							// Stored block: discard bits up to the next byte boundary, then read
							// LEN and NLEN as four bytes. Only the low 16 bits, LEN, are used.
							bitBuffer=ZipEntryExtractor.ShiftRight(bitBuffer,bitCount % 8);
							bitCount-=bitCount % 8;
							byte[] storedBuffer=new byte[4];
							ZipEntryExtractor.CopyStoredBytes(source,storedBuffer,0,4,ref bitCount,ref bitBuffer,ref inputPosition,ref inputEnd,inputBuffer);
							storedLength=BitConverter.ToInt32(storedBuffer,0);
							int remaining=storedLength & 65535;
							// Copies in pieces that never pass windowLimit, so each flush happens
							// exactly at the limit.
							while (remaining!=0) {
								int chunkSize;
								if (remaining > windowLimit-outputPosition) {
									chunkSize=windowLimit-outputPosition;
								} else {
									chunkSize=remaining;
								}
								ZipEntryExtractor.CopyStoredBytes(source,outputWindow,outputPosition,chunkSize,ref bitCount,ref bitBuffer,ref inputPosition,ref inputEnd,inputBuffer);
								outputPosition+=chunkSize;
								if (outputPosition >= windowLimit) {
									output.Write(outputWindow,0,32768);
									shiftSize=32768;
									for (int k=0;k < outputPosition-shiftSize;k++) {
										outputWindow[k]=outputWindow[shiftSize+k];
									}
									outputPosition-=32768;
								}
								remaining-=chunkSize;
							}
						} else {
							if (blockType==2) {
								// HLIT, HDIST and HCLEN. For example, raw values 29, 29 and 15
								// give 286 literal/length codes, 30 distance codes and 19
								// code-length codes.
								int literalCount=ZipEntryExtractor.ReadBits(5,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer)+257;
								int distanceCount=ZipEntryExtractor.ReadBits(5,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer)+1;
								int codeLengthCount=ZipEntryExtractor.ReadBits(4,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer)+4;
								if ((literalCount > 286) || distanceCount > 30) {
									throw new Exception("Unknown error");
								}
								// Code-length code lengths arrive in the CodeLengthOrder
								// permutation; any not sent stay 0.
								for (int p=0;p < 19;p++) {
									codeLengths[p]=0;
								}
								for (int q=0;q < codeLengthCount;q++) {
									codeLengths[DeflateTables.CodeLengthOrder[q]]=ZipEntryExtractor.ReadBits(3,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
								}
								HuffmanTable codeLengthTable=new HuffmanTable(7);
								// An extraBase of 65535 means no symbol of this small code gets
								// extra bits.
								codeLengthTable.BuildTable(codeLengths,0,19,new byte[0],65535);
								// Cleared so the zero runs of symbols 17 and 18, which only
								// advance index, leave zeros behind.
								for (int r=0;r < codeLengths.Length;r++) {
									codeLengths[r]=0;
								}
								int index=0;
								while (index < literalCount+distanceCount) {
									// Peeks enough bits for the longest code plus up to 7 extra
									// bits, then consumes only what the decoded symbol used.
									bitsNeeded=codeLengthTable.MaxCodeLength+7;
									peekedBits=ZipEntryExtractor.PeekBits(source,ref bitsNeeded,ref bitCount,ref bitBuffer,ref inputPosition,ref inputEnd,inputBuffer);
									tableIndex=(peekedBits & DeflateTables.LowBitMasks[codeLengthTable.MaxCodeLength-1]);
									tableEntry=codeLengthTable.LookupCode(tableIndex);
									symbol=(tableEntry & 65535);
									codeLength=(ZipEntryExtractor.ShiftRight(tableEntry,16) & 255);
									if (symbol <= 15) {
										codeLengths[index]=symbol;
										index++;
										ZipEntryExtractor.DropBits(codeLength,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
									} else {
										if (symbol==16) {
											// Symbol 16 repeats the previous length 3 to 6 times,
											// taken from the 2 bits after the code. It may not
											// come first or run past the total.
											int repeat=3+(ZipEntryExtractor.ShiftRight(peekedBits,codeLength) & 3);
											if ((index==0) || (index+repeat > literalCount+distanceCount)) {
												throw new Exception("Unknown error");
											}
											symbol=codeLengths[index-1];
											for (int s=0;s < repeat;s++) {
												codeLengths[index+s]=symbol;
											}
											index+=repeat;
											bitsNeeded=(codeLength+2);
											ZipEntryExtractor.DropBits(bitsNeeded,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
										} else {
											if (symbol==17) {
												// Symbol 17 writes 3 to 10 zeros from 3 extra bits.
												// Symbol 18 writes 11 to 138 zeros from 7 extra
												// bits, so an extra value of 5 gives 16 zeros.
												int zeroRun=3+(ZipEntryExtractor.ShiftRight(peekedBits,codeLength) & 7);
												index+=zeroRun;
												bitsNeeded=(codeLength+3);
												ZipEntryExtractor.DropBits(bitsNeeded,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
											} else {
												if (symbol==18) {
													int longZeroRun=11+(ZipEntryExtractor.ShiftRight(peekedBits,codeLength) & 127);
													index+=longZeroRun;
													bitsNeeded=(codeLength+7);
													ZipEntryExtractor.DropBits(bitsNeeded,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
												}
											}
										}
									}
								}
								// Literal/length lengths are the first literalCount values; the
								// distance lengths follow at offset literalCount.
								HuffmanTable literalTable=new HuffmanTable(15);
								literalTable.BuildTable(codeLengths,0,literalCount,DeflateTables.LengthExtraBits,257);
								HuffmanTable distanceTable=new HuffmanTable(15);
								distanceTable.BuildTable(codeLengths,literalCount,distanceCount,DeflateTables.DistanceExtraBits,0);
								ZipEntryExtractor.InflateBlock(literalTable,distanceTable,source,output,ref bitsNeeded,ref bitCount,ref bitBuffer,ref peekedBits,ref tableIndex,ref tableEntry,ref symbol,ref codeLength,ref matchLength,ref extraBits,ref matchDistance,ref inputPosition,ref inputEnd,inputBuffer,ref outputPosition,ref windowLimit,outputWindow,ref shiftSize,ref copySource,ref copyTarget);
							} else {
								if (blockType==1) {
									ZipEntryExtractor.InflateBlock(ZipEntryExtractor.fixedLiteralTable,ZipEntryExtractor.fixedDistanceTable,source,output,ref bitsNeeded,ref bitCount,ref bitBuffer,ref peekedBits,ref tableIndex,ref tableEntry,ref symbol,ref codeLength,ref matchLength,ref extraBits,ref matchDistance,ref inputPosition,ref inputEnd,inputBuffer,ref outputPosition,ref windowLimit,outputWindow,ref shiftSize,ref copySource,ref copyTarget);
								}
							}
						}
					} while (finalBlock==0);
					// Flushes whatever the window still holds after the final block, then stops
					// scanning the directory.
					if (outputPosition!=0) {
						output.Write(outputWindow,0,outputPosition);
					}
					break;
				}
			}
			if (!found) {
				throw new Exception("Unknown error");
			}
		} catch (ArgumentException ex) {
			if (ex.Message=="Password") {
				result=ExtractResult.InvalidPassword;
			} else {
				result=ExtractResult.Failed;
			}
		} catch {
			result=ExtractResult.Failed;
		}
		// These checks run only when no exception occurred. An empty output is Failed, and a
		// length that differs from the central directory's uncompressed size is reported as
		// InvalidPassword.
		if ((output!=null) && (result==ExtractResult.Success)) {
			if (output.Length==0L) {
				result=ExtractResult.Failed;
			} else {
				if (output.Length!=entry.UncompressedSize) {
					result=ExtractResult.InvalidPassword;
				}
			}
		}
		return result;
		}

		/// <summary>
		/// Decodes symbols with the given tables until end-of-block symbol 256, writing into
		/// outputWindow. Each step peeks enough bits for a code plus its extra bits, splits the
		/// table entry, then drops exactly code length plus extra bits. All cursors are by ref, so
		/// the caller's state continues into the next block.
		/// </summary>
		private static void InflateBlock(HuffmanTable literalTable,HuffmanTable distanceTable,Stream source,Stream output,ref int bitsNeeded,ref int bitCount,ref int bitBuffer,ref int peekedBits,ref int tableIndex,ref int tableEntry,ref int symbol,ref int codeLength,ref int matchLength,ref int extraBits,ref int matchDistance,ref int inputPosition,ref int inputEnd,byte[] inputBuffer,ref int outputPosition,ref int windowLimit,byte[] outputWindow,ref int shiftSize,ref int copySource,ref int copyTarget) {
		// Literal/length codes carry at most 5 extra bits.
		bitsNeeded=literalTable.MaxCodeLength+5;
		peekedBits=ZipEntryExtractor.PeekBits(source,ref bitsNeeded,ref bitCount,ref bitBuffer,ref inputPosition,ref inputEnd,inputBuffer);
		tableIndex=(peekedBits & DeflateTables.LowBitMasks[literalTable.MaxCodeLength-1]);
		tableEntry=literalTable.LookupCode(tableIndex);
		symbol=(tableEntry & 65535);
		codeLength=(ZipEntryExtractor.ShiftRight(tableEntry,16) & 255);
		while (symbol!=256) {
			if (symbol < 256) {
				outputWindow[outputPosition]=(byte)symbol;
				outputPosition++;
				if (outputPosition >= windowLimit) {
					output.Write(outputWindow,0,32768);
					shiftSize=32768;
					for (int i=0;i < outputPosition-shiftSize;i++) {
						outputWindow[i]=outputWindow[shiftSize+i];
					}
					outputPosition-=32768;
				}
				ZipEntryExtractor.DropBits(codeLength,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
			} else {
				// Symbol 285 stands for length 258 with no extra bits.
				if (symbol==285) {
					matchLength=258;
					ZipEntryExtractor.DropBits(codeLength,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
				} else {
					extraBits=ZipEntryExtractor.ShiftRight(tableEntry,24);
					if (extraBits==0) {
						matchLength=DeflateTables.LengthBases[symbol-257];
						ZipEntryExtractor.DropBits(codeLength,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
					} else {
						// Extra bits sit just above the code in the peeked value, so length = base
						// + next extraBits bits. For example, base b with 2 extra bits reading 3
						// gives b + 3.
						matchLength=(DeflateTables.LengthBases[symbol-257] + (ZipEntryExtractor.ShiftRight(peekedBits,codeLength) & DeflateTables.LowBitMasks[extraBits-1]));
						bitsNeeded=codeLength+extraBits;
						ZipEntryExtractor.DropBits(bitsNeeded,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
					}
				}
				// Distance codes carry up to 13 extra bits, hence the wider peek.
				bitsNeeded=distanceTable.MaxCodeLength+14;
				peekedBits=ZipEntryExtractor.PeekBits(source,ref bitsNeeded,ref bitCount,ref bitBuffer,ref inputPosition,ref inputEnd,inputBuffer);
				tableIndex=(peekedBits & DeflateTables.LowBitMasks[distanceTable.MaxCodeLength-1]);
				tableEntry=distanceTable.LookupCode(tableIndex);
				symbol=(tableEntry & 65535);
				codeLength=(ZipEntryExtractor.ShiftRight(tableEntry,16) & 255);
				extraBits=ZipEntryExtractor.ShiftRight(tableEntry,24);
				if (extraBits==0) {
					matchDistance=DeflateTables.DistanceBases[symbol];
					ZipEntryExtractor.DropBits(codeLength,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
				} else {
					matchDistance=(DeflateTables.DistanceBases[symbol] + (ZipEntryExtractor.ShiftRight(peekedBits,codeLength) & DeflateTables.LowBitMasks[extraBits-1]));
					bitsNeeded=codeLength+extraBits;
					ZipEntryExtractor.DropBits(bitsNeeded,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
				}
				// A distance must point into bytes already in the window, and the match must fit
				// in the window array.
				if ((matchDistance <= 0) || (matchDistance > outputPosition) || (outputPosition+matchLength > outputWindow.Length)) {
					throw new Exception("Unknown error");
				}
				// When the match is longer than its distance, the source overlaps bytes this same
				// copy writes. Copying forward one byte at a time then repeats the last
				// matchDistance bytes: distance 1 with length 5 repeats one byte five times.
				if (matchLength <= matchDistance) {
					for (int j=0;j < matchLength;j++) {
						outputWindow[outputPosition+j]=outputWindow[outputPosition-matchDistance+j];
					}
				} else {
					copySource=outputPosition-matchDistance;
					copyTarget=outputPosition;
					for (int k=1;k <= matchLength;k++) {
						outputWindow[copyTarget]=outputWindow[copySource];
						copySource++;
						copyTarget++;
					}
				}
				outputPosition+=matchLength;
				if (outputPosition >= windowLimit) {
					output.Write(outputWindow,0,32768);
					shiftSize=32768;
					for (int l=0;l < outputPosition-shiftSize;l++) {
						outputWindow[l]=outputWindow[shiftSize+l];
					}
					outputPosition-=32768;
				}
			}
			bitsNeeded=literalTable.MaxCodeLength+5;
			peekedBits=ZipEntryExtractor.PeekBits(source,ref bitsNeeded,ref bitCount,ref bitBuffer,ref inputPosition,ref inputEnd,inputBuffer);
			tableIndex=(peekedBits & DeflateTables.LowBitMasks[literalTable.MaxCodeLength-1]);
			tableEntry=literalTable.LookupCode(tableIndex);
			symbol=(tableEntry & 65535);
			codeLength=(ZipEntryExtractor.ShiftRight(tableEntry,16) & 255);
		}
		// Consumes the end-of-block code so the next block header starts at the right bit.
		ZipEntryExtractor.DropBits(codeLength,ref bitCount,ref bitBuffer,ref inputPosition,inputBuffer);
		}

		/// <summary>
		/// Opens the archive for shared reading, creates or truncates outputPath, then delegates to
		/// ExtractEntry; both streams are closed in every case. A missing archive returns Failed
		/// before the output is created, but a later failure leaves the created output file in
		/// place.
		/// </summary>
		public static ExtractResult ExtractFile(string archivePath,string entryName,string outputPath,string password) {
		if (!File.Exists(archivePath)) {
			return ExtractResult.Failed;
		}
		ExtractResult result=ExtractResult.Success;
		Stream archive=null;
		Stream output=null;
		try {
			archive=File.Open(archivePath,FileMode.Open,FileAccess.Read,FileShare.Read);
			output=File.Open(outputPath,FileMode.Create,FileAccess.Write,FileShare.None);
			result=ZipEntryExtractor.ExtractEntry(archive,entryName,output,password);
		} catch {
			result=ExtractResult.Failed;
		} finally {
			if (archive!=null) {
				archive.Close();
			}
			if (output!=null) {
				output.Close();
			}
		}
		return result;
		}

		/// <summary>
		/// Reads a fixed-size record from the very end of the stream and accepts it only if its
		/// signature matches and its disk number is 0, so the record is found only when nothing
		/// follows it. On success the stream is left at the record's start and that position is
		/// returned; otherwise the result is -1.
		/// </summary>
		private static long FindEndOfCentralDirectory(Stream archive) {
		long position=archive.Seek(-Marshal.SizeOf(typeof(ZipEndOfCentralDirectory)),SeekOrigin.End);
		if (position > 0L) {
			BinaryReader reader=new BinaryReader(archive);
			ZipEndOfCentralDirectory record=(ZipEndOfCentralDirectory)ZipEntryExtractor.ReadStructure(reader,typeof(ZipEndOfCentralDirectory),Marshal.SizeOf(typeof(ZipEndOfCentralDirectory)));
			if (record.Signature==101010256 && record.DiskNumber==0) {
				archive.Seek(position,SeekOrigin.Begin);
				return position;
			}
		}
		return -1L;
		}

		/// <summary>
		/// Decrypts count bytes in place. Each keystream byte comes from the low 16 bits of key2,
		/// then the keys are updated with the decrypted byte, so bytes must be processed in order
		/// with the key state carried over.
		/// </summary>
		private static void DecryptBuffer(byte[] buffer,int count,ref int key0,ref int key1,ref int key2,int keyMultiplier) {
		for (int i=0;i < count;i++) {
			int temp=(key2 & 65535 | 2);
			buffer[i]=ZipEntryExtractor.LowByte(buffer[i] ^ ZipEntryExtractor.ShiftRight(temp*(temp ^ 1),8));
			key0=ZipEntryExtractor.LongToInt(DeflateTables.CrcTable[(key0 ^ buffer[i]) & 255] ^ ZipEntryExtractor.ShiftRight(key0,8) & 16777215);
			key1+=(key0 & 255);
			key1=key1*keyMultiplier+1;
			key2=ZipEntryExtractor.LongToInt(DeflateTables.CrcTable[(key2 ^ ZipEntryExtractor.ShiftRight(key1,24)) & 255] ^ ZipEntryExtractor.ShiftRight(key2,8) & 16777215);
		}
		}

		/// <summary>
		/// Reads size bytes and marshals them into an instance of type through a pinned pointer;
		/// the layout of type decides how the bytes map to fields.
		/// </summary>
		private static unsafe object ReadStructure(BinaryReader reader,Type type,int size) {
		byte[] buffer=reader.ReadBytes(size);
		fixed (byte* pointer=&buffer[0]) {
			return Marshal.PtrToStructure((IntPtr)pointer,type);
		}
		}

		/// <summary>
		/// Moves unread bytes to the front, fills the rest of the 16 KB buffer from source and
		/// resets position to 0. Returns false only when no bytes remain at all. Once the stream is
		/// exhausted, the data is padded with zeros to a multiple of 4 (6 leftover bytes become 8)
		/// so 4-byte word loads stay within filled bytes.
		/// </summary>
		private static bool FillInputBuffer(Stream source,byte[] buffer,ref int position,ref int end) {
		int kept=0;
		while (position!=end) {
			buffer[kept]=buffer[position];
			position++;
			kept++;
		}
		int space=16384-kept;
		int read=source.Read(buffer,kept,space);
		position=0;
		end=kept+read;
		int available=end;
		if (available==0) {
			return false;
		}
		if ((read==0) && available % 4!=0) {
			int padding=4-available % 4;
			for (int i=0;i < padding;i++) {
				buffer[end]=0;
				end++;
			}
		}
		return true;
		}

		/// <summary>
		/// Consumes count bits, least significant first. When too few are buffered, the remaining
		/// bitCount bits form the low part and the next little-endian word supplies the rest: with
		/// bitCount 3 and count 5, it takes 3 old bits plus 2 new ones and leaves 30. The word is
		/// loaded straight from inputBuffer without refilling.
		/// </summary>
		private static int ReadBits(int count,ref int bitCount,ref int bitBuffer,ref int inputPosition,byte[] inputBuffer) {
		int bits;
		if (count <= bitCount) {
			bits=(bitBuffer & DeflateTables.LowBitMasks[count-1]);
			bitBuffer=ZipEntryExtractor.ShiftRight(bitBuffer,count);
			bitCount-=count;
		} else {
			int missing=count-bitCount;
			bits=bitBuffer;
			bitBuffer=(inputBuffer[inputPosition] + (inputBuffer[inputPosition+1] << 8) + (inputBuffer[inputPosition+2] << 16) + (inputBuffer[inputPosition+3] << 24));
			inputPosition+=4;
			bits+=((bitBuffer & DeflateTables.LowBitMasks[missing-1]) << bitCount);
			bitBuffer=ZipEntryExtractor.ShiftRight(bitBuffer,missing);
			bitCount=32-missing;
		}
		return bits;
		}

		/// <summary>
		/// Copies count whole bytes for a stored block: first the bytes still held in bitBuffer
		/// (bitCount is byte-aligned by then), then bytes from inputBuffer, refilling from source
		/// as needed. It returns early, having copied fewer bytes, if the source runs dry.
		/// </summary>
		private static void CopyStoredBytes(Stream source,byte[] target,int offset,int count,ref int bitCount,ref int bitBuffer,ref int inputPosition,ref int inputEnd,byte[] inputBuffer) {
		int written=offset;
		int copied;
		int available;
		if (bitCount > 0) {
			copied=bitCount / 8;
			for (int i=0;i < copied;i++) {
				target[written]=Convert.ToByte((int)((byte)(bitBuffer & 255)));
				written++;
				bitBuffer=ZipEntryExtractor.ShiftRight(bitBuffer,8);
			}
			count-=copied;
			bitCount=0;
		}
		available=inputEnd-inputPosition;
		if (count <= available) {
			copied=count;
		} else {
			copied=available;
		}
		for (int j=0;j < copied;j++) {
			target[written+j]=inputBuffer[inputPosition+j];
		}
		count-=copied;
		inputPosition+=copied;
		while (count!=0) {
			written+=copied;
			if (!ZipEntryExtractor.FillInputBuffer(source,inputBuffer,ref inputPosition,ref inputEnd)) {
				return;
			}
			available=inputEnd-inputPosition;
			if (count <= available) {
				copied=count;
			} else {
				copied=available;
			}
			for (int k=0;k < copied;k++) {
				target[written+k]=inputBuffer[inputPosition+k];
			}
			count-=copied;
			inputPosition+=copied;
		}
		}

		/// <summary>
		/// Returns the next bitsNeeded bits without consuming them. If the bit buffer is short, the
		/// next word is combined in without advancing inputPosition, refilling first when fewer
		/// than 4 bytes remain. After a refill that word still sits at inputPosition, so DropBits
		/// loads the same one. With no input left, the missing bits read as 0.
		/// </summary>
		private static int PeekBits(Stream source,ref int bitsNeeded,ref int bitCount,ref int bitBuffer,ref int inputPosition,ref int inputEnd,byte[] inputBuffer) {
		int bits;
		if (bitsNeeded <= bitCount) {
			bits=(bitBuffer & DeflateTables.LowBitMasks[bitsNeeded-1]);
		} else {
			int missing=bitsNeeded-bitCount;
			bits=bitBuffer;
			int next;
			if (inputEnd-inputPosition < 4) {
				if (!ZipEntryExtractor.FillInputBuffer(source,inputBuffer,ref inputPosition,ref inputEnd)) {
					next=0;
				} else {
					next=(inputBuffer[inputPosition] + (inputBuffer[inputPosition+1] << 8) + (inputBuffer[inputPosition+2] << 16) + (inputBuffer[inputPosition+3] << 24));
				}
			} else {
				next=(inputBuffer[inputPosition] + (inputBuffer[inputPosition+1] << 8) + (inputBuffer[inputPosition+2] << 16) + (inputBuffer[inputPosition+3] << 24));
			}
			bits+=((next & DeflateTables.LowBitMasks[missing-1]) << bitCount);
		}
		return bits;
		}

		/// <summary>
		/// Discards count bits, loading the next word when the buffer runs short, in the same way
		/// ReadBits does.
		/// </summary>
		private static void DropBits(int count,ref int bitCount,ref int bitBuffer,ref int inputPosition,byte[] inputBuffer) {
		if (count <= bitCount) {
			bitBuffer=ZipEntryExtractor.ShiftRight(bitBuffer,count);
			bitCount-=count;
		} else {
			int missing=count-bitCount;
			bitBuffer=(inputBuffer[inputPosition] + (inputBuffer[inputPosition+1] << 8) + (inputBuffer[inputPosition+2] << 16) + (inputBuffer[inputPosition+3] << 24));
			inputPosition+=4;
			bitBuffer=ZipEntryExtractor.ShiftRight(bitBuffer,missing);
			bitCount=32-missing;
		}
		}

		/// <summary>
		/// Logical right shift: negative values are shifted as unsigned so no sign bits come in,
		/// and the count is taken modulo 32.
		/// </summary>
		private static int ShiftRight(int value,int count) {
		if (value > 0) {
			return value >> (count & 31);
		}
		return (int)((uint)value >> (count & 31));
		}

		/// <summary>
		/// Reinterprets a uint as the int with the same bits; 4294967295 gives -1.
		/// </summary>
		private static int UIntToInt(uint value) {
		if (value < 2147483647u) {
			return (int)value;
		}
		return -(int)(4294967295u - value + 1u);
		}

		/// <summary>
		/// Values below int.MaxValue are cast directly. Larger ones pass through Convert.ToUInt32,
		/// which throws beyond the uint range, and are then reinterpreted.
		/// </summary>
		private static int LongToInt(long value) {
		if (value < 2147483647L) {
			return (int)value;
		}
		return ZipEntryExtractor.UIntToInt(Convert.ToUInt32(value));
		}

		private static byte LowByte(int value) {
		return (byte)(value & 255);
		}
	}
}
