// Stands in for R4SmartClass (the Rockey4 USB licence key library, Rockey4S). The key is a device that
// these machines do not have: every call answers that no key is present. It never reports or makes a key.
using System;

namespace R4SmartClass
{
    public class Rockey4S
    {
        /// <summary>Rockey4 result code: no key found.</summary>
        public const ushort ERR_NO_ROCKEY = 3;

        public ushort Rockey(ushort function, ref ushort handle, ref uint lp1, ref uint lp2,
                             ref ushort p1, ref ushort p2, ref ushort p3, ref ushort p4, byte[] buffer)
        {
            Console.WriteLine("Rockey4S.Rockey - function = " + function.ToString() + ": no Rockey4 key present");
            return ERR_NO_ROCKEY;
        }
    }
}
