/*
 * Pairs an SPN number with a TFCVARIANT value. The value's name is the SPN as four uppercase hex
 * digits, so SPN 190 becomes "00BE". GetBytes writes the SPN as two bytes in BitConverter order,
 * followed by the value's own bytes.
 */
using System;
using GalleDor.DataClasses;
using GalleDor.USCulture;

namespace GalleDor.JBusDataClasses
{
  public class TPersistentSPNValue
  {
    public ushort SPN;
    public TFCVARIANT Value;

    public TPersistentSPNValue()
    { }

    public TPersistentSPNValue(ushort aSPN, TFCVARIANT aValue)
    {
      SPN = aSPN;
      // Stores the value's Copy, not the caller's instance.
      Value = aValue.Copy();
    }

    public TPersistentSPNValue(string aName, TFCVARIANT aValue)
    {
      SPN = DecodeName(aName);
      Value = aValue.Copy();
    }

    public string Name()
    {
      return EncodeName(SPN);
    }

    public byte[] GetBytes()
    {
      byte[] bytes;
      byte[] aBuffer;
      bytes = Value.ToBytes();
      aBuffer = new byte[2 + bytes.Length];
      Buffer.BlockCopy(BitConverter.GetBytes(SPN), 0, aBuffer, 0, 2);
      Buffer.BlockCopy(bytes, 0, aBuffer, 2, bytes.Length);
      return aBuffer;
    }

    public static ushort DecodeName(string aName)
    {
      return USInfo.ParseHexUInt16(aName);
    }

    public static string EncodeName(ushort aSPN)
    {
      return USInfo.ToString(aSPN, "X4");
    }
  }
}
