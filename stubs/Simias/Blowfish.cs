// Stand-in for Simias.Encryption.Blowfish (outside code that is not available here):
// the members the permit check calls, handing the cipher to BouncyCastle's BlowfishEngine.
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;

namespace Simias.Encryption
{
    public class Blowfish
    {
        private readonly BlowfishEngine engine = new BlowfishEngine();

        public Blowfish(byte[] key)
        {
            engine.Init(false, new KeyParameter(key));
        }

        /// <summary>
        /// Deciphers the whole 8-byte blocks of the first length bytes in place
        /// </summary>
        public void Decipher(byte[] data, int length)
        {
            for (int i = 0; i + 8 <= length; i += 8)
                engine.ProcessBlock(data, i, data, i);
        }
    }
}
