namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Suma kontrolna CRC-32 (wielomian 0xEDB88320, jak w ZIP), wysyłana do SYNORIX razem z
    /// załącznikiem pracownika.
    /// </summary>
    public static class Crc32
    {
        private static readonly uint[] tablica = Tablica();

        private static uint[] Tablica()
        {
            uint[] t = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                t[i] = c;
            }
            return t;
        }

        public static uint Compute(byte[] dane)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in dane)
                crc = tablica[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }
    }
}
