using System;
using ProtoBuf;
namespace PBInterface
{
    /// <summary>
    /// Protobuf contract of a world position, written like Avector: X and Y are required, so
    /// each is written even when zero.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name = "Wvector")]
    [global::System.Serializable]
    public class Wvector : global::ProtoBuf.IExtensible
    {
        public Wvector() { }
        private int _X;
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
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
