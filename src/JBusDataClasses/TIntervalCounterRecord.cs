/*
 * Holds one interval-counter definition (network, source, PGN and expected count per second) and
 * converts it to and from one comma-separated line. ToString writes the four fields in the same
 * order that Decode reads them back.
 */
using System;

using GalleDor.Enumerations;
using GalleDor.Utilities;
using GalleDor.FCDateTime;

namespace GalleDor.JBusDataClasses
{

   // -----------------------------------
   public  class TIntervalCounterRecord
   {
      public TECUNetwork   Network;
      public UInt16        Source;
      public UInt32        PGN;
      public Double        ExpectedCountPerSecond;

      public String EncodeName()
      {
         // Gives PGN as uppercase hex padded to at least four digits; a PGN above 0xFFFF gives
         // more digits.
         return USCulture.USInfo.ToString(PGN, @"X4");
      }

      public override string ToString()
      {
         return Network.ToString() + @"," + Source.ToString() + @"," + PGN.ToString() + @"," + USCulture.USInfo.ToString(ExpectedCountPerSecond);
      }


      /// <summary>
      /// Returns null unless the text splits into exactly four fields and the first is exactly
      /// "J1939" or "J1708" (case-sensitive). Fields two to four go through TDataParse and are cast
      /// to the field types, and any exception from that parse also yields null.
      /// </summary>
      public static TIntervalCounterRecord Decode(String aIC)
      {
         try
         {
            if (!String.IsNullOrEmpty(aIC))
            {
            String[] xList = aIC.Split(',');
            if (xList.Length == 4)
            {
               Boolean b1939 = @"J1939".Equals(xList[0]);
               Boolean b1708 = @"J1708".Equals(xList[0]);
               if (b1939 | b1708)
               {
                  return new TIntervalCounterRecord()
                  {
                     Network = (b1939 ? TECUNetwork.J1939 : TECUNetwork.J1708),
                     Source = (UInt16)TDataParse.ParseInteger(xList[1]),
                     PGN = (UInt32)TDataParse.ParseInteger(xList[2]),
                     ExpectedCountPerSecond = TDataParse.ParseDouble(xList[3])
                  };
               }
            }
            }
            return null;
         }
         catch
         {
            return null;
         }

      }


   }  // TIntervalCounterRecord


}
