/*
 * xUnit checks of how SkinPackage reads skin archives. They use the shipped skin and hand-built
 * archives from Archive and Chain to test a chain of records, a stored deflate block at the
 * extractor's buffer edge, a wrong signature or entry name, and a chain that loops. Load wraps the
 * bytes in a stream and sets an optional password.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Sunisoft.IrisSkin;
using Xunit;

public class SkinPackageTests
{
	internal static string RepoFile(string path)
	{
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		// Walks up from the test binaries until it finds a directory that holds 001_part, and
		// takes that directory as the root.
		while (!Directory.Exists(Path.Combine(dir, "001_part")))
		{
			dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
		}
		return Path.Combine(dir, path);
	}

	static SkinPackage Load(byte[] file, string password = null)
	{
		return new SkinPackage(new MemoryStream(file)) { Password = password };
	}

	/// <summary>
	/// SKINDATA.SK2 holding colour records K0, K1, ... of value 1, 2, ...; record i links to
	/// record next[i], or ends the chain where next[i] is -1.
	/// </summary>
	static byte[] Chain(params int[] next)
	{
		MemoryStream data = new MemoryStream();
		BinaryWriter w = new BinaryWriter(data);
		// A 20-byte zero header, then the int 24, which is the first record's offset: 20 bytes
		// plus the 4-byte int.
		w.Write(new byte[20]);
		w.Write(24);
		for (int i = 0; i < next.Length; i++)
		{
			// Each record is 81 bytes: a 64-byte name, a one-byte state, the value's offset, its
			// length 4, the next record's offset, and the int value. The value therefore sits 77
			// bytes into the record.
			w.Write(Encoding.ASCII.GetBytes(("K" + i).PadRight(64, '\0')));
			w.Write((byte)ButtonState.Normal);
			w.Write(24 + i * 81 + 77);
			w.Write(4);
			// Offset 0 ends the chain; for example, next[0] = 1 writes 105, where record 1 starts.
			w.Write(next[i] < 0 ? 0 : 24 + next[i] * 81);
			w.Write(i + 1);
		}
		return data.ToArray();
	}

	/// <summary>
	/// A skin archive ("SK" for "PK") holding one deflated entry, whose first stored bytes make a
	/// stored block of their own; its central directory may list another entry first, with an
	/// extra field and a comment.
	/// </summary>
	static byte[] Archive(string name, byte[] payload, int stored = 0, string before = null)
	{
		MemoryStream packed = new MemoryStream();
		// For stored > 0, this writes a raw deflate stored-block header by hand: a zero byte for
		// BFINAL 0 and BTYPE 00, then LEN and its ones' complement NLEN, both little-endian. The
		// deflater continues after that block.
		packed.Write(new byte[] { 0, (byte)stored, (byte)(stored >> 8), (byte)~stored, (byte)(~stored >> 8) }, 0, stored > 0 ? 5 : 0);
		packed.Write(payload, 0, stored);
		using (DeflateStream deflate = new DeflateStream(packed, CompressionMode.Compress, true))
		{
			deflate.Write(payload, stored, payload.Length - stored);
		}
		byte[] n = Encoding.ASCII.GetBytes(name), data = packed.ToArray();
		MemoryStream zip = new MemoryStream();
		BinaryWriter w = new BinaryWriter(zip);
		// Local header signature with "SK" in place of "PK"; the 14 zero bytes cover version,
		// flags, method, time, date and CRC.
		w.Write(0x04034B53);
		w.Write(new byte[14]);
		w.Write(data.Length);
		w.Write(payload.Length);
		w.Write((short)n.Length);
		w.Write((short)0);
		w.Write(n);
		w.Write(data);
		int central = (int)zip.Position;
		if (before != null)
		{
			w.Write(0x02014B50);
			w.Write(new byte[24]);
			// Name, extra and comment lengths of the leading entry, so the reader must skip 4
			// bytes of extra and the 3-byte comment "abc" to reach the real entry.
			w.Write(new short[] { (short)before.Length, 4, 3 }.SelectMany(BitConverter.GetBytes).ToArray());
			w.Write(new byte[12]);
			w.Write(Encoding.ASCII.GetBytes(before + "\0\0\0\0abc"));
		}
		w.Write(0x02014B50);
		w.Write(new byte[16]);
		w.Write(data.Length);
		w.Write(payload.Length);
		w.Write((short)n.Length);
		w.Write(new byte[16]);
		w.Write(n);
		int size = (int)zip.Position - central;
		w.Write(0x06054B50);
		w.Write(0);
		w.Write(0x00010001);
		w.Write(size);
		w.Write(central);
		w.Write((short)0);
		return zip.ToArray();
	}

	[Fact]
	public void TheShippedSkinLoadsWithItsColoursBitmapsAndFlags()
	{
		SkinPackage package = new SkinPackage(RepoFile("001_part/src/Skins/Default.ssk"));
		Assert.True(package.IsLoaded);
		Assert.Equal(Color.FromArgb(0xE3, 0xE9, 0xF0), package.GetColor(Consts.SKIN2_FORMCOLOR));
		Assert.Equal(new Size(78, 13), package.GetBitmap(Consts.SKIN2_CHECKBOX).Size);
		Assert.Equal(new Size(78, 13), package.GetBitmap(Consts.SKIN2_CHECKBOX).Size);
		Assert.True(package.GetFlag(Consts.SKIN2_TITLEFIVESECT));
		package.SetColor(Consts.SKIN2_FORMCOLOR, Color.FromArgb(1, 2, 3));
		Assert.Equal(Color.FromArgb(1, 2, 3), package.GetColor(Consts.SKIN2_FORMCOLOR));
	}

	[Fact]
	public void ReadsEveryRecordOfTheChainUpToTheOneThatEndsIt()
	{
		// The records link K0 to K1 to K2, and an extra central entry named SKINS/ is listed
		// before the real one.
		SkinPackage package = Load(Archive("SKINDATA.SK2", Chain(1, 2, -1), 0, "SKINS/"));
		Assert.True(package.IsLoaded);
		Assert.Equal(2, package.GetRawColor("K1"));
		Assert.Equal(3, package.GetRawColor("K2"));
	}

	[Fact]
	public void LoadsASkinOfStoredAndCompressedBlocksPast64KB()
	{
		// 5 + 16375 bytes of stored block put the next block's header at the end of the reader's
		// 16 KB input buffer; then bytes below 16 deflate to compressed blocks, random ones to stored.
		byte[] payload = new byte[150000];
		new Random(12).NextBytes(payload);
		for (int i = 16375; i < 60000; i++)
		{
			payload[i] &= 15;
		}
		Chain(1, 2, -1).CopyTo(payload, 0);
		byte[] file = Archive("SKINDATA.SK2", payload, 16375);
		MemoryStream output = new MemoryStream();
		ZipEntryExtractor.ExtractEntry(new MemoryStream(file), "SKINDATA.SK2", output, null);
		Assert.Equal(payload, output.ToArray());
		Assert.True(Load(file).IsLoaded);
	}

	[Fact]
	public void LeavesAnythingButASkinArchiveUnloaded()
	{
		byte[] zip = File.ReadAllBytes(RepoFile("001_part/src/Skins/Default.ssk"));
		// Setting the first byte to 'P' gives the ordinary zip signature, and the package does not
		// load it.
		zip[0] = (byte)'P';
		Assert.False(Load(zip).IsLoaded);
		Assert.False(Load(Archive("SKINDATA.SK3", Chain(1, -1))).IsLoaded);
	}

	[Fact]
	public void RefusesAChainThatLoopsBack()
	{
		SkinPackage package = new SkinPackage();
		// Chain(1, 0) points record 1 back to record 0; the loop raises InvalidDataException and
		// the package stays unloaded.
		Assert.Throws<InvalidDataException>(() => package.SkinStream = new MemoryStream(Archive("SKINDATA.SK2", Chain(1, 0))));
		Assert.False(package.IsLoaded);
	}
}
