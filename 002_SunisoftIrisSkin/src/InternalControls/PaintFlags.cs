/*
 * Seven named integer constants written in hex; no two share a value.
 */
namespace Sunisoft.IrisSkin.InternalControls
{
	internal enum PaintFlags
	{
		Option1 = 0x100000, // 1048576 (0x00100000)

		Option2 = 0x80000, // 524288 (0x00080000)

		Option3 = 0x40010,

		Option4 = 0x40005,

		Option5 = 0x40000 + 0x0a,

		Option6 = 0x40000 + 0x09,

		Option7 = 0x40000 + 0x06
	}
}
