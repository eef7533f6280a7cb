/*
 * Keeps the latest diagnostic state for each network and source, and a table of fault incidents.
 * TDiagnosticList maps each network/source pair to a TDiagnosticRecord: the record is created from
 * the first codes or lights message, later messages update it, and each addition or change is
 * logged through TRecorder. TDiagnosticIncident packs network, source, SID flag, SPN, FMI, count
 * and time into a 16-byte form and a 32-character hex string, and its 64-bit header leaves out the
 * count and time. TDiagnosticIncidents stores incidents keyed by that header under a lock, so the
 * same fault with a new count updates its entry rather than adding another.
 */
using System;
using System.Collections.Generic;
using System.Text;

using GalleDor.SynchronizationRecord;
using GalleDor.DataClasses;
using GalleDor.Utilities;
using GalleDor.Enumerations;
using GalleDor.JPacket;
using GalleDor.LockManager;
using GalleDor.MacroRecordManager;
using GalleDor.FCDateTime;

namespace GalleDor.JBusDataClasses
{

   // ------------------------------------------
   // Master record for diagnostic codes
   // ------------------------------------------
   public class TDiagnosticRecord
   {
      private TECUNetwork fNetwork;
      private UInt16 fSource;
      private TFCByteArray fCodes;
      private Byte fLights;
      /// <summary>
      /// Set from TFCDateTime.Ticks on every update, but from the message time stamp when the
      /// record is created.
      /// </summary>
      private Int64 fLastUpdateTicks;
      //
      // 
      public TECUNetwork Network
      {
         get { return fNetwork; }
      }
      //
      public UInt16 Source
      {
         get { return fSource; }
      }
      //
      //
      public Byte Lights
      {
         get { return fLights; }
      }
      //
      public TFCByteArray Codes
      {
         // Returns a duplicate so callers cannot alter the stored codes.
         get { return fCodes.Duplicate(); }
      }
      //
      //
      public Int64 LastUpdateTicks
      {
         get { return fLastUpdateTicks; }
      }
      //
      public Boolean UpdateCodes(TJBusMessage aJBusMessage)
      {
         // Compares the whole payload with the stored codes and stores a duplicate only when they
         // differ; that case returns true. The update time is refreshed even when nothing changed.
         TFCByteArray xData = aJBusMessage.Data;
         fLastUpdateTicks = TFCDateTime.Ticks;
         Boolean rv = (!fCodes.Compare(xData));
         if (rv)
         {
            fCodes = xData.Duplicate();
            // ------------------------------------
            TRecorder.RecordEventValue(@"Changing Diagnostic Codes for Network/Source " + fNetwork.ToString() + @"/" + USCulture.USInfo.ToString(fSource) + @" Value " + TDebugUtilities.BytesToString(xData.GetData()));
            // ---------------------------------
         }
         return rv;
      }
      //
      public Boolean UpdateLights(TJBusMessage aJBusMessage)
      {
         // Only the first payload byte is taken as the lights value; the result is true when it
         // differs from the stored byte.
         Byte xLights = aJBusMessage.Data.GetByte(0);
         fLastUpdateTicks = TFCDateTime.Ticks;
         Boolean rv = (fLights != xLights);
         if (rv)
         {
            // ------------------------------------
            TRecorder.RecordEventValue(@"Changing Diagnostic Lights for Network/Source " + fNetwork.ToString() + @"/" + USCulture.USInfo.ToString(fSource) + @" Value " + USCulture.USInfo.ToString(xLights));
            // ---------------------------------
         }
         fLights = xLights;
         return rv;
      }
      //
      public TDiagnosticRecord Copy()
      {
         // Deep copy: the codes array is duplicated, so the copy and the original share no mutable
         // data.
         TDiagnosticRecord rv = new TDiagnosticRecord();
         rv.fNetwork = fNetwork;
         rv.fLastUpdateTicks = fLastUpdateTicks;
         rv.fSource = fSource;
         rv.fLights = fLights;
         rv.fCodes = fCodes.Duplicate();
         return rv;
      }

      /// <summary>
      /// A record created from a lights message starts with an empty codes array.
      /// </summary>
      public static TDiagnosticRecord NewLights(TJBusMessage aJBusMessage)
      {
        TDiagnosticRecord rv = new TDiagnosticRecord();
        rv.fNetwork = aJBusMessage.Network;
        rv.fLastUpdateTicks = aJBusMessage.TimeStamp;
        rv.fSource = aJBusMessage.Source;
        rv.fLights = aJBusMessage.Data.GetByte(0);
        rv.fCodes = new TFCByteArray();
        return rv; 
      }

      /// <summary>
      /// A record created from a codes message starts with lights 0.
      /// </summary>
      public static TDiagnosticRecord NewCodes(TJBusMessage aJBusMessage)
      { 
        TDiagnosticRecord rv = new TDiagnosticRecord();
        rv.fNetwork = aJBusMessage.Network;
        rv.fLastUpdateTicks = aJBusMessage.TimeStamp;
        rv.fSource = aJBusMessage.Source;
        rv.fLights = 0x00;
        rv.fCodes = aJBusMessage.Data.Duplicate();
        return rv;
      }

   }

   // --------------------------------------------
   // Diagnostic Data for all Diagnostics messages
   // --------------------------------------------
   internal class TDiagnosticList
   {
      /// <summary>
      /// SortedList keeps the entries, and so the output of Records(), in key order.
      /// </summary>
      private readonly SortedList<UInt32, TDiagnosticRecord> fList = new SortedList<UInt32, TDiagnosticRecord>();
      //
      private static UInt32 MakeKey(TECUNetwork aNetwork, UInt16 aSource)
      {
         // Puts the network byte in bits 16 to 23 and the source in the low 16 bits. For example,
         // a network value of 1 with source 0x0021 gives 0x00010021.
         return (((UInt32)(Byte)aNetwork) << 16) + aSource;
      }
      //
      public TDiagnosticRecord Get(TECUNetwork aNetwork, UInt16 aSource)
      {
         TDiagnosticRecord rv; 
         UInt32 xK = MakeKey(aNetwork, aSource);
         try
         {
            // The indexer throws on a missing key, and the catch turns that into null.
            rv = fList[xK];
         }
         catch
         {
            rv = null;
         }
         return rv;
      }
      //
      public Boolean UpdateCodes(TJBusMessage aJBusMessage)
      {
         UInt16 xSource = aJBusMessage.Source;
         TECUNetwork xNetwork = aJBusMessage.Network;
         // -----------------------------
         TDiagnosticRecord tr = Get(xNetwork, xSource);
         if (tr != null)
         {
            // An existing record reports whether its codes actually changed.
            return tr.UpdateCodes(aJBusMessage);           
         }
         else
         {
            // On the first message for this pair the record is added, and the method reports it as
            // a change by returning true.
            UInt32 xK = MakeKey(xNetwork, xSource);
            tr = TDiagnosticRecord.NewCodes(aJBusMessage);
            fList.Add(xK, tr);
            // --------------------------------------
            TRecorder.RecordEventValue(@"Adding Diagnostic Codes for Network/Source " + xNetwork.ToString() + @"/" + USCulture.USInfo.ToString(xSource) + @" Value " + TDebugUtilities.BytesToString(tr.Codes.GetData()));
            // ------------------------------------
         }
         return true;
      }

      //
      public Boolean UpdateLights(TJBusMessage aJBusMessage)
      {
         UInt16 xSource = aJBusMessage.Source;
         TECUNetwork xNetwork = aJBusMessage.Network;
         // -----------------------------
         TDiagnosticRecord tr = Get(xNetwork, xSource);
         if (tr != null)
         {
            // An existing record reports whether its lights byte changed; a new one below always
            // returns true.
            return tr.UpdateLights(aJBusMessage);
         }
         else
         {
            UInt32 xK = MakeKey(xNetwork, xSource);
            tr = TDiagnosticRecord.NewLights(aJBusMessage);
            fList.Add(xK, tr);
            // ------------------------------
            TRecorder.RecordEventValue(@"Adding Diagnostic Lights for Network/Source " + xNetwork.ToString() + @"/" + USCulture.USInfo.ToString(xSource) + @" Value " + USCulture.USInfo.ToString(tr.Lights));
            // -------------------------------
         }
         return true;
      }

      // Returns copies of all TDiagnosticRecord list entries
      public TDiagnosticRecord[] Records()
      {
         // The count check keeps the index inside the array. Each entry is copied, so callers
         // cannot reach the stored records.
         Int32 xL = fList.Count;
         TDiagnosticRecord[] rvList = new TDiagnosticRecord[xL];
         Int32 xI = 0;
         foreach (KeyValuePair<UInt32, TDiagnosticRecord> pair in fList)
         {
            rvList[xI] = pair.Value.Copy();
            xI++;
            if (xI >= xL)
            {
               break;
            }
         }
         return rvList;
      }

      public void Clear()
      {
         fList.Clear();
      }
   }



   // ------------------------------------------
   // Diagnostic Incident (Fault Codes)
   // ------------------------------------------
   public class TDiagnosticIncident
   {
      private const String TAG = "TDiagnosticIncident";
      //
      private const Int32 EncodeLength = 16;
      /// <summary>
      /// The binary form is EncodeLength bytes, and the hex form is PersistentLength characters,
      /// two per byte. Byte 3 of the binary form holds the count.
      /// </summary>
      private const Int32 PersistentLength = 32;
      private const Int32 CountPosition = 3;
      //
      private UInt64 fHeader;
      private Byte fCount;
      private DateTime fWhen;
      //
      // For copy 
      private TDiagnosticIncident(UInt64 aHeader, Byte aCount, DateTime aWhen)
      {
         fHeader = aHeader;
         fCount = aCount;
         fWhen = aWhen;
      }
      //
      public TDiagnosticIncident(Byte[] aData)
      {
         // Null or a wrong-length array leaves every field at its default. The count is read
         // first, and then byte 3 of the caller's own array is set to 0, so the header built from
         // bytes 0 to 3 never includes the count.
         if ((aData != null) && (aData.Length == EncodeLength))
         {
            fCount = aData[CountPosition];
            aData[CountPosition] = 0;
            UInt32 xFA = BitConverter.ToUInt32(aData, 0);
            UInt32 xFB = BitConverter.ToUInt32(aData, 4);
            EncodeHeader(xFA, xFB);
            // Bytes 8 to 15 are the time's Ticks, in BitConverter's machine byte order.
            fWhen = new DateTime(BitConverter.ToInt64(aData, 8));
         }
         // else
         //    -----------------
         //    fHeader cleared to zero
         //    fCount cleared to zero
         //    fWhen = DateTime.MinValue
      }
      //
      public TDiagnosticIncident(TECUNetwork aNetwork, Byte aSource, Boolean anIsSID, UInt32 aSPN, Byte aFMI, Byte aCount)
      {
         // Byte 0 holds the network shifted left by 2 with the SID flag in bit 0, byte 1 the
         // source, byte 2 the FMI and byte 3 zero. For example, a network value of 2 with SID set
         // gives byte 0 = (2 << 2) | 1 = 9. The time is set to now.
         UInt32 xA = BitConverter.ToUInt32(new Byte[] { (Byte)(((Byte)aNetwork << 2) | (anIsSID ? 0x01 : 0x00)), aSource, aFMI, 0x00 }, 0);
         EncodeHeader(xA, aSPN);
         fCount = aCount;
         fWhen = TFCDateTime.SystemNow;
      }

      private void EncodeHeader(UInt32 fA, UInt32 fB)
      {
         // fB is zero-extended into the low 32 bits, so the addition acts as a bitwise OR of the
         // two halves.
         fHeader = (fB + (((UInt64)fA) << 32));
      }

      private void DecodeHeader(out UInt32 fA, out UInt32 fB)
      {
         fA = (UInt32)(fHeader >> 32);
         fB = (UInt32)(fHeader);
      }


      /// <summary>
      /// Bytes 0 to 3 hold the A word with the count in byte 3, bytes 4 to 7 the SPN, and bytes 8
      /// to 15 fWhen.Ticks. This is the inverse of the byte-array constructor.
      /// </summary>
      public Byte[] Encode()
      {
         Byte[] rv = new Byte[EncodeLength];
         UInt32 xFA, xFB;
         DecodeHeader(out xFA, out xFB);
         Byte[] xBA = BitConverter.GetBytes(xFA);
         Int32 xI;
         for (xI = 0; xI < 4; xI++)
         {
            rv[xI] = xBA[xI];
         }
         // Writes the count over the byte of the A word that the header keeps at zero.
         rv[CountPosition] = fCount;
         xBA = BitConverter.GetBytes(xFB);
         xI = 0;
         {
            Int32 ix = 4;
            while (xI < 4)
            {
               rv[ix] = xBA[xI];
               xI++;
               ix++;
            }
         }
         xBA = BitConverter.GetBytes(fWhen.Ticks);
         xI = 0;
         {
            Int32 xx = 8;
            while (xI < 8)
            {
               rv[xx] = xBA[xI];
               xI++;
               xx++;
            }
         }
         return rv;
      }

      //
      public UInt64 Header
      {
         get { return fHeader; }
      }
      //
      public Byte[] GetA()
      {
         UInt32 xA, xB;
         DecodeHeader(out xA, out xB);
         // GetBytes uses the same byte order as the ToUInt32 call that built the word, so index 0
         // is the original byte 0.
         Byte[] rv = BitConverter.GetBytes(xA);
         return rv;
      }
      //
      public TECUNetwork Network
      {
         // The network is the upper six bits of byte 0; bit 0 is the SID flag and bit 1 is not
         // used here.
         get { return (TECUNetwork)(Byte)(GetA()[0] >> 2); }
      }
      //
      public Boolean IsSID
      {
         get { return ((GetA()[0] & 0x01) == 0x01); }
      }
      //
      public Byte Source
      {
         get { return GetA()[1]; }
      }
      //
      public Byte FMI
      {
         get { return GetA()[2]; }
      }
      //
      public Byte Count
      {
         get { return fCount; }
         // Setting the count also stamps the time with now, so a count update in
         // TDiagnosticIncidents refreshes the stored time.
         set { fCount = value; fWhen = TFCDateTime.SystemNow; }
      }
      //
      public UInt32 SPN
      {
         get
         {
            UInt32 xA, xB;
            DecodeHeader(out xA, out xB);
            return xB;
         }
      }

      public TDiagnosticIncident Copy()
      {
         // Goes through the private constructor, so the copy keeps the original time instead of
         // taking now.
         return new TDiagnosticIncident(fHeader, fCount, fWhen);
      }

      //
      public override string ToString()
      {
         String rv = Network.ToString() + @"," +
                     Source.ToString() + @"," +
                     IsSID.ToString() + @"," +
                     SPN.ToString() + @"," +
                     FMI.ToString() + @"," + 
                     Count.ToString() + @"," + 
                     TFCDateTime.StandardDateTimeFormat(fWhen);
         return rv;
      }

      public String ToPersistentString()
      {
         // Writes each of the 16 bytes as two uppercase hex digits, giving the 32 characters that
         // FromPersistentString expects.
         Byte[] baI = Encode();
         StringBuilder rv = new StringBuilder();
         foreach (Byte xB in baI)
         {
            rv.Append( xB.ToString(@"X2") );
         }
         return rv.ToString();
      }

      public static TDiagnosticIncident FromPersistentString(String aValue)
      {
        TDiagnosticIncident rv;
        try
        { if ((aValue == null) || (aValue.Length != PersistentLength))
          { 
            rv = null;
          }  
          else
          { Int32 xI = 0;
            Byte[] xBA = new Byte[EncodeLength];
            Int32 xIx = 0;
            // Turns each two-character pair into one byte; a non-hex pair throws, and the catch
            // returns null.
            while (xI < PersistentLength)
            { xBA[xIx] = Byte.Parse(aValue.Substring(xI,2), System.Globalization.NumberStyles.AllowHexSpecifier);
              xI = xI + 2;
              xIx = xIx + 1;
            }
            rv = new TDiagnosticIncident(xBA);
          }
        }
        catch
        { rv = null;
        }
        return rv;
      }
      
   }  // TDiagnosticIncident

   // ----------------------------------
   // MASTER diagnostics incident table
   // ----------------------------------
   internal class TDiagnosticIncidents
   {
      /// <summary>
      /// Keyed by Header, which leaves out count and time, so each fault has at most one entry.
      /// </summary>
      private readonly SortedList<UInt64, TDiagnosticIncident> fIncidents = new SortedList<UInt64, TDiagnosticIncident>();
      //
      private readonly Object fLock = new Object();
      //
      private Boolean fChanged;
      //
      public Boolean Changed
      {
         // Set by additions, count changes and Clear; nothing in this class resets it, and neither
         // Load sets it.
         get { return fChanged; }
      }
      //
      public Boolean Exists(TECUNetwork aNetwork, Byte aSource, Boolean anIsSID, UInt32 aSPN, Byte aFMI, Byte aCount, Boolean anUpdateList)
      {
         // The candidate is built with the current time, and when it is added it becomes the
         // stored entry.
         TDiagnosticIncident ti = new TDiagnosticIncident(aNetwork, aSource, anIsSID, aSPN, aFMI, aCount);
         return Exists(ti, anUpdateList);
      }
      //
      public Boolean Exists(TDiagnosticIncident anIncident, Boolean anUpdateList)
      {
          // This is used to determine if the incident already exists and, optionally, add it to the list
          //  If the incident already exists, a change in count does not count as a Change.
          // The intent of this method is to determine if there is really a new incident to spit out.
         if (anIncident == null)
         {
            return false;
         }
         // Returns true only when the header is present with the same count. A missing header or a
         // different count returns false, and with anUpdateList the entry is also added or its
         // count updated.
         lock (fLock)
         {
            UInt64 xKey = anIncident.Header;
            Int32 xI = fIncidents.IndexOfKey(xKey);
            if (xI == -1)
            {
               // not currently in list
               if (anUpdateList)
               {
                  // The caller's object is stored itself, not a copy.
                  fIncidents.Add(xKey, anIncident);
                  fChanged = true;
               }
               return false;
            }
            // ------------ key matched -----------
            TDiagnosticIncident ti = fIncidents.Values[xI];
            if (anIncident.Count == ti.Count)
            {
               return true;
            }
            if (anUpdateList)
            {
               ti.Count = anIncident.Count;
               // report the change as a "new incident" though it is really just an update 
               fChanged = true;
            }
            return false;
            // ------------------------------------
         }
      }
      //
      public void Clear()
      {
         lock (fLock)
         {
            fIncidents.Clear();
            fChanged = true;
         }
      }
      //
      public void Load(List<Byte[]> aDIList)
      {
         lock (fLock)
         {
            // Replaces all content. An entry whose constructor throws, or whose header repeats an
            // earlier one so that Add throws, is skipped.
            fIncidents.Clear();
            TDiagnosticIncident ti;
            foreach (Byte[] xBA in aDIList)
            {
               try
               {
                  ti = new TDiagnosticIncident(xBA);
                  fIncidents.Add(ti.Header, ti);
               }
               catch
               { 
               }
            }
         }
      }
      //
      public List<Byte[]> StoreAsList()
      {
         List<Byte[]> rv = new List<byte[]>();
         // Encodes the copies taken by Incidents() under the lock, so the encoding loop runs
         // outside it.
         foreach (TDiagnosticIncident ti in Incidents())
         {
            rv.Add(ti.Encode());
         }
         return rv;
      }
      //
      public List<TDiagnosticIncident> Incidents()
      {
         List<TDiagnosticIncident> rv = new List<TDiagnosticIncident>();
         lock (fLock)
         {
            foreach (TDiagnosticIncident xTI in fIncidents.Values)
            {
               rv.Add(xTI.Copy());
            }
         }
         return rv;
      }
      //
      public void Load(List<TDiagnosticIncident> aValue)
      {
         lock (fLock)
         {
            fIncidents.Clear();
            foreach (TDiagnosticIncident ti in aValue)
            {
               TDiagnosticIncident ti2 = ti.Copy(); // keep no reference to the caller's objects
               // A duplicate header makes Add throw. The exception reaches the caller and leaves
               // the table partly loaded.
               fIncidents.Add(ti2.Header, ti2);
            }
         }
      }
   }
}
