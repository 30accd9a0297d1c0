/*
 * Holds a fixed set of unsigned 32-bit codes, each named after its own hexadecimal value, so
 * Code1300 equals 0x1300 (4864 decimal). Being const, each value is built into calling code at
 * compile time.
 */
namespace Sunisoft.IrisSkin
{
    /// <summary>
    /// With no access modifier this class is internal. Its members are constants, so callers read
    /// them through the type name.
    /// </summary>
    class SkinConstants
    {
        public const uint Code1300 = 0x1300u;
        public const uint Code1302 = 0x1302u;
        public const uint Code1303 = 0x1303u;
        public const uint Code1304 = 0x1304u;
        public const uint Code1305 = 0x1305u;
        /// <summary>
        /// The 0x1360 to 0x1362 values sit among the 0x130x ones. Declaration order does not change
        /// any value.
        /// </summary>
        public const uint Code1360 = 0x1360u;
        public const uint Code1306 = 0x1306u;
        public const uint Code1361 = 0x1361u;
        public const uint Code1307 = 0x1307u;
        public const uint Code1362 = 0x1362u;
        public const uint Code1308 = 0x1308u;
        public const uint Code1309 = 0x1309u;
        public const uint Code1310 = 0x1310u;
        public const uint Code1311 = 0x1311u;
        public const uint Code1312 = 0x1312u;
        public const uint Code1313 = 0x1313u;
        public const uint Code1314 = 0x1314u;
        public const uint Code1340 = 0x1340u;
        public const uint Code1341 = 0x1341u;
        public const uint Code1342 = 0x1342u;
        public const uint Code1343 = 0x1343u;
        public const uint Code1344 = 0x1344u;
        public const uint Code1345 = 0x1345u;
        public const uint Code1346 = 0x1346u;
        public const uint Code1347 = 0x1347u;
        public const uint Code1348 = 0x1348u;
        public const uint Code1349 = 0x1349u;
        public const uint Code1350 = 0x1350u;
        public const uint Code1351 = 0x1351u;
        public const uint Code1352 = 0x1352u;
        public const uint Code1353 = 0x1353u;
        public const uint Code1000 = 0x1000u;
        /// <summary>
        /// The name uses an upper-case F and the literal a lower-case f. Both mean 0x101F, which is
        /// 4127.
        /// </summary>
        public const uint Code101F = 0x101fu;
        public const uint Code1200 = 0x1200u;
        public const uint Code1207 = 0x1207u;
    }
}
