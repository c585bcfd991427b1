/*
 * Abstract class whose only members are static byte arrays for an AES key and readonly IV, two
 * public keys, and private, shared and signing keys.
 */
namespace RaldaZa.Framework.Core.Security
{
    public abstract class Encrypter
    {
        private static byte[] _mAesKey;
        public static readonly byte[] AES_IV;
        public static byte[] senderPublicKey;
        public static byte[] receiverPublicKey;
        private static byte[] _mPrivateKey;
        private static byte[] _mSharedKey;
        private static byte[] _mSignKey;
    }
}
