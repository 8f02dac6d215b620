/*
 * A protobuf point with integer X and Y in fields 1 and 2 and a bool isnull in field 3. All three
 * fields are required, so they are written on every serialization.
 */
using System;
using ProtoBuf;
namespace PBInterface
{
    [global::ProtoBuf.ProtoContractAttribute(Name = "Avector")]
    [global::System.Serializable]
    public class Avector : global::ProtoBuf.IExtensible
    {
        public Avector() { }
        private int _X;
        /// <summary>
        /// TwosComplement writes the int as a plain varint: small positive values take one byte,
        /// and any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = "X", DataFormat = DataFormat.TwosComplement)]
        public int X
        {
            get { return _X; }
            set { _X = value; }
        }
        private int _Y;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = "Y", DataFormat = DataFormat.TwosComplement)]
        public int Y
        {
            get { return _Y; }
            set { _Y = value; }
        }

        /// <summary>
        /// Serialized next to the coordinates, as field 3.
        /// </summary>
        private bool _isnull;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = "isnull", DataFormat = DataFormat.Default)]
        public bool isnull
        {
            get { return _isnull; }
            set { _isnull = value; }
        }
        /// <summary>
        /// Holds unknown fields met while reading so they are kept when the object is written
        /// again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
