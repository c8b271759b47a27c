/*
 * Holds one tag and its value bytes for the POS protocol. Each constructor copies the bytes, so
 * later changes to the source array do not affect the item. Values longer than 0xffffff
 * (16,777,215) bytes are refused, and an empty input leaves buffer null rather than empty.
 */
using System;

namespace PosProtocol
{
    public class TlvItem
    {
        public byte[] buffer { get; private set; }
        public UInt16 tag { get; private set; }

        public TlvItem(UInt16 tag, byte[] buffer)
        {
            if( buffer.Length > 0xffffff )
                throw new Exception("Zbyt długie pole TLV");

            this.tag = tag;
            if( buffer.Length != 0 )
            {
                this.buffer = new byte[buffer.Length];
                Array.Copy( buffer, this.buffer, buffer.Length );
            }
        }

        public TlvItem(TlvItem templateTlv, UInt16 tag) 
        {
            this.tag = templateTlv.tag;
            if (templateTlv.buffer != null)
            {
                buffer = new byte[templateTlv.buffer.Length];
                Array.Copy(templateTlv.buffer, buffer, templateTlv.buffer.Length);
            }
        
        }
    }

    class PosCommException : Exception
    {
        public PosCommException( string mess ) :
            base( mess ) {}
    }
}
