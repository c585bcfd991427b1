/*
 * Declares an internal ICrypto implementation whose body consists only of private fields: two
 * bytes, a short, an int, a long, and six object references, one of them readonly.
 */
using System;
using System.Runtime.CompilerServices;
using RaldaZa.BinarySerializer;
using RaldaZa.BinarySerializer.Infrastructure.Security;

namespace CryptoHelpers
{
    internal class BinaryCryptoProvider : ICrypto
    {
        private byte _byteField1;

        private Object _object1;

        private byte _byteField2;

        private short _shortField;

        private int _intField;

        private long _longField;

        private Object _object2;

        private Object _object3;

        private readonly Object _readonlyObject;

        private Object _object4;

        private Object _object5;
    }
}
