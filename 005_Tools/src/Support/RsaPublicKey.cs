/*
 * Holds an RSA public exponent and modulus and reads or writes them as length-prefixed byte
 * fields. Each field is a 2-byte length in machine byte order followed by its bytes. Deserialize
 * skips three leading bytes, then reads the exponent and then the modulus.
 */
namespace Support {
    
    internal class RsaPublicKey : KeyBase {
        internal readonly BigNumber exponent;
        internal readonly BigNumber modulus;
        internal RsaPublicKey(bool isPrivate, BigNumber exponent, 
            BigNumber modulus) : base(isPrivate) {
            this.exponent = exponent;
            this.modulus = modulus;
        }
        internal BigNumber Exponent {
            get {
                return exponent;
            }
        }
        internal BigNumber Modulus {
            get {
                return modulus;
            }
        }
        /// <summary>
        /// Returns the offset just past the field, so calls can be chained to write consecutive
        /// fields.
        /// </summary>
        internal static int WriteField(byte[] field, byte[] buffer, 
            int offset) {
            byte[] lengthBytes = new byte[2];
            lengthBytes = System.BitConverter.GetBytes(
            ((short)(field.Length)));
            lengthBytes.CopyTo(buffer, offset);
            offset = offset + 2;
            field.CopyTo(buffer, offset);
            offset = offset + field.Length;
            return offset;
        }
        internal static byte[] ReadField(byte[] buffer, ref int offset) {
            int length = System.BitConverter.ToInt16(buffer, offset);
            offset = offset + 2;
            // A negative stored length makes the checked cast throw OverflowException before any
            // allocation.
            byte[] field = new byte[checked((uint)length)];
            System.Array.Copy(buffer, offset, field, 0, length);
            offset = offset + length;
            return field;
        }
        internal static RsaPublicKey Deserialize(byte[] data) {
            int offset = 3;
            byte[] exponentBytes = ReadField(data, ref offset);
            byte[] modulusBytes = ReadField(data, ref offset);
            return new RsaPublicKey(false, new BigNumber(1, exponentBytes), 
            new BigNumber(1, modulusBytes));
        }
    }
}
