namespace MBOXConverterWizard
{
    /// <summary>
    /// CRC-32 (polynomial 0xEDB88320) of a byte array, as a ZIP entry header needs it.
    /// </summary>
    public static class Crc32
    {
        public static uint ComputeChecksum(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
