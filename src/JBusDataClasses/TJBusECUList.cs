/*
 * Keeps one TECU for each network and ECU id; each TECU holds four optional identification byte
 * arrays and can be written out in a length-prefixed byte form. TECUList stores them in a
 * dictionary guarded by a TFCLockManager lock. Each public method takes the lock, does its work
 * inside a try/finally that releases it, and does nothing if TLockNotFoundException is raised. The
 * UpdateX methods create an entry on first use, while Find and List return deep copies, so callers
 * never hold the stored objects. Dispose takes the lock and then destroys it.
 */
using System;
using System.Collections.Generic;

using GalleDor.Enumerations;
using GalleDor.DataClasses;
using GalleDor.Utilities;
using GalleDor.LockManager;

namespace GalleDor.JBusDataClasses
{

   public class TECU
   {
      /// <summary>
      /// Placeholder id; the constructor always replaces it.
      /// </summary>
      private const UInt16 UnknownID = 0xFFFF;
      private TECUNetwork fNetwork = TECUNetwork.None;
      private UInt16 fID = UnknownID;
      /// <summary>
      /// The arrays start empty rather than null, and the setters reject null, so ToBytes can read
      /// Length without a null check.
      /// </summary>
      private Byte[] fECUID = new Byte[0];
      private Byte[] fComponentID = new Byte[0];
      private Byte[] fSoftwareID = new Byte[0];
      private Byte[] fVehicleID = new Byte[0];
      // -----------------------------
      public TECU(TECUNetwork aNetwork, UInt16 anID)
      {
         fNetwork = aNetwork;
         fID = anID;
      }
      // -----------------------------
      private Byte[] MakeCopy(Byte[] aBA)
      {
         // Null stays null and an empty array gives a fresh empty one; anything else is copied
         // byte for byte.
         if (aBA == null)
         {
            return null;
         }
         Int32 xLen = aBA.Length;
         if (xLen == 0)
         {
            return new Byte[0];
         }
         Byte[] rv = new Byte[xLen];
         Buffer.BlockCopy(aBA, 0, rv, 0, xLen);
         return rv;
      }
      // -----------------------------
      public TECUNetwork Network
      {
         get { return fNetwork; }
      }
      // -----------------------------
      public UInt16 ID
      {
         get { return fID; }
      }
      // -----------------------------
      public Byte[] ECUID
      {
         get
         {
            // Returns the stored array itself, not a copy, so writing into it changes this TECU.
            return fECUID;
         }
         set
         {
            // Null or empty values are ignored and the previous value is kept; other values are
            // copied, so later changes to the caller's array have no effect. The other three
            // setters work the same way.
            if ((value != null) && (value.Length != 0))
            {
               fECUID = MakeCopy(value);
            }
         }
      }
      // -----------------------------
      public Byte[] SoftwareID
      {
         get
         {
            return fSoftwareID;
         }
         set
         {
            if ((value != null) && (value.Length != 0))
            {
               fSoftwareID = MakeCopy(value);
            }
         }
      }
      // -----------------------------
      public Byte[] ComponentID
      {
         get
         {
            return fComponentID;
         }
         set
         {
            if ((value != null) && (value.Length != 0))
            {
               fComponentID = MakeCopy(value);
            }
         }
      }
      // -----------------------------
      public Byte[] VehicleID
      {
         get
         {
            return fVehicleID;
         }
         set
         {
            if ((value != null) && (value.Length != 0))
            {
               fVehicleID = MakeCopy(value);
            }
         }
      }
      // -----------------------------
      public TECU Copy()
      {
         // Deep copy: each of the four arrays is copied.
         TECU rv = new TECU(fNetwork, fID);
         rv.fECUID = MakeCopy(fECUID);
         rv.fSoftwareID = MakeCopy(fSoftwareID);
         rv.fComponentID = MakeCopy(fComponentID);
         rv.fVehicleID = MakeCopy(fVehicleID);
         return rv;
      }
      // -----------------------------
      public Byte[] ToBytes()
      {
         Int32 xIDLen = fECUID.Length,
               xICLen = fComponentID.Length,
               xISLen = fSoftwareID.Length,
               xIVLen = fVehicleID.Length;
         // An 11-byte header comes first: byte 0 the network, bytes 1 to 2 the ID, then four
         // 2-byte lengths in the order ECU, component, software, vehicle. The arrays follow in
         // that same order. For example, a 3-byte ECU id with the other three arrays empty gives
         // 14 bytes.
         Byte[] rv = new Byte[11 + xIDLen + xICLen + xISLen + xIVLen];
         rv[0] = (Byte)fNetwork;
         Buffer.BlockCopy(BitConverter.GetBytes(fID), 0, rv, 1, 2);
         // Lengths are cast to UInt16, and every 2-byte field uses BitConverter's machine byte
         // order.
         Buffer.BlockCopy(BitConverter.GetBytes((UInt16)xIDLen), 0, rv, 3, 2);
         Buffer.BlockCopy(BitConverter.GetBytes((UInt16)xICLen), 0, rv, 5, 2);
         Buffer.BlockCopy(BitConverter.GetBytes((UInt16)xISLen), 0, rv, 7, 2);
         Buffer.BlockCopy(BitConverter.GetBytes((UInt16)xIVLen), 0, rv, 9, 2);
         //
         Int32 xI = 11;
         Buffer.BlockCopy(fECUID, 0, rv, xI, xIDLen);
         xI = xI + xIDLen;
         Buffer.BlockCopy(fComponentID, 0, rv, xI, xICLen);
         xI = xI + xICLen;
         Buffer.BlockCopy(fSoftwareID, 0, rv, xI, xISLen);
         xI = xI + xISLen;
         Buffer.BlockCopy(fVehicleID, 0, rv, xI, xIVLen);
         return rv;
      }
   }  // TECU

   public class TECUList : IDisposable
   {
      const String TAG = @"TECUList";
      // -----------------------------
      private Int32 fLockHandle = LockManager.TFCLockManager.CreateLock(@"TECUList.Lock");
      private readonly Dictionary<Int32, TECU> fECUs = new Dictionary<Int32, TECU>();
      // -----------------------------
      protected Boolean disposed = false;
      // -----------------------------
      public void Dispose()
      {
         TRecorder.RecordEventValue(@"TECUList Dispose called.");
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      //
      protected virtual void Dispose(Boolean disposing)
      {
         if (this.disposed)
         {
            return;  // There's no decent way to raise errors in Dispose()
         }
         // Set before the work below, so a failure there does not lead to a second attempt.
         this.disposed = true;

         // Only an explicit Dispose touches the lock manager; the finalizer path only sets the
         // flag.
         if (disposing)
         {
            try
            {
               // Taking the lock before destroying it makes disposal wait for any method that
               // currently holds it.
               TFCLockManager.Lock(fLockHandle, 4008);
               fLockHandle = TFCLockManager.DestroyLock(fLockHandle);
            }
            catch (TLockNotFoundException)
            { /* well it doesn't exist any longer, so we don't need to do anything 
                  about it but it's a matter of record.
               */
            }
         } // disposing
      }
      //
      ~TECUList()
      {
         TRecorder.RecordEventValue(@"TECUList Destructor called");
         Dispose(false);
      }
      // -----------------------------
      // -----------------------------
      public TECUList()
      {
      }
      // -----------------------------
      private static Int32 MakeKey(TECUNetwork aNetwork, UInt16 anID)
      {
         // Puts the network byte in bits 16 to 23 and the id in the low 16 bits. For example, a
         // network value of 1 with id 0x00F1 gives 0x100F1.
         return ((Byte)aNetwork << 16) + anID;
      }
      // -----------------------------
      private TECU Locate(Boolean aMakeNew, TECUNetwork aNetwork, UInt16 anID)
      {
         TECU rv;
         Int32 xK = MakeKey(aNetwork, anID);
         Boolean xOK = fECUs.TryGetValue(xK, out rv);
         // With aMakeNew, an unknown pair is added as an empty TECU; without it, rv stays null.
         if ((!xOK) && (aMakeNew))
         {
            rv = new TECU(aNetwork, anID);
            fECUs.Add(xK, rv);
         }
         return rv;
      }
      // -----------------------------
      public void Update(TECUNetwork aNetwork, UInt16 anID)
      {
         Int32 xK = MakeKey(aNetwork, anID);
         try
         {
            // Every dictionary access happens while the lock is held. The finally releases it even
            // if the body throws.
            TFCLockManager.Lock(fLockHandle, 4001);
            try
            {
               // Adds an empty entry only when the pair is absent; an existing entry keeps its
               // ids.
               if (!fECUs.ContainsKey(xK))
               {
                  TECU tecuX = new TECU(aNetwork, anID);
                  fECUs.Add(xK, tecuX);
               }
            }
            finally
            {
               TFCLockManager.Unlock(fLockHandle);
            }
         }
         catch (TLockNotFoundException)
         { /* well it doesn't exist any longer, so we don't need to do anything 
               about it but it's a matter of record.
            */
         }
      }
      // -----------------------------
      public void UpdateECUID(TECUNetwork aNetwork, UInt16 anID, Byte[] aECUID)
      {
         try
         {
            TFCLockManager.Lock(fLockHandle, 4002);
            try
            {
               // The entry is created even when aECUID is null or empty, because the setter then
               // ignores the value.
               TECU tecuX = Locate(true, aNetwork, anID);
               tecuX.ECUID = aECUID;
            }
            finally
            {
               TFCLockManager.Unlock(fLockHandle);
            }
         }
         catch (TLockNotFoundException)
         { /* well it doesn't exist any longer, so we don't need to do anything 
               about it but it's a matter of record.
            */
         }
      }
      // -----------------------------
      public void UpdateSoftwareID(TECUNetwork aNetwork, UInt16 anID, Byte[] aSoftwareID)
      {
         try
         {
            TFCLockManager.Lock(fLockHandle, 4003);
            try
            {
               TECU tecuX = Locate(true, aNetwork, anID);
               tecuX.SoftwareID = aSoftwareID;
            }
            finally
            {
               TFCLockManager.Unlock(fLockHandle);
            }
         }
         catch (TLockNotFoundException)
         { /* well it doesn't exist any longer, so we don't need to do anything 
               about it but it's a matter of record.
            */
         }
      }
      // -----------------------------
      public void UpdateComponentID(TECUNetwork aNetwork, UInt16 anID, Byte[] aComponentID)
      {
         try
         {
            TFCLockManager.Lock(fLockHandle, 4004);
            try
            {
               TECU tecuX = Locate(true, aNetwork, anID);
               tecuX.ComponentID = aComponentID;
            }
            finally
            {
               TFCLockManager.Unlock(fLockHandle);
            }
         }
         catch (TLockNotFoundException)
         { /* well it doesn't exist any longer, so we don't need to do anything 
               about it but it's a matter of record.
            */
         }
      }
      // -----------------------------
      public void UpdateVehicleID(TECUNetwork aNetwork, UInt16 anID, Byte[] aVehicleID)
      {
         try
         {
            TFCLockManager.Lock(fLockHandle, 4005);
            try
            {
               TECU tecuX = Locate(true, aNetwork, anID);
               tecuX.VehicleID = aVehicleID;
            }
            finally
            {
               TFCLockManager.Unlock(fLockHandle);
            }
         }
         catch (TLockNotFoundException)
         { /* well it doesn't exist any longer, so we don't need to do anything 
               about it but it's a matter of record.
            */
         }
      }
      // -----------------------------
      public TECU Find(TECUNetwork aNetwork, UInt16 anID)
      {
         try
         {
            TFCLockManager.Lock(fLockHandle, 4007);
            try
            {
               // Returns a copy so the caller cannot change the stored arrays. The result is null
               // when the pair is absent or when TLockNotFoundException was caught.
               TECU tecuX = Locate(false, aNetwork, anID);
               if (tecuX != null)
               {
                  return tecuX.Copy();
               }
            }
            finally
            {
               TFCLockManager.Unlock(fLockHandle);
            }
         }
         catch (TLockNotFoundException)
         { /* well it doesn't exist any longer, so we don't need to do anything 
               about it but it's a matter of record.
            */
         }
         return null;
      }
      // -----------------------------
      public List<TECU> List()
      {
         // Copies come in dictionary enumeration order; the list stays empty if
         // TLockNotFoundException is caught.
         List<TECU> rv = new List<TECU>();
         try
         {
            TFCLockManager.Lock(fLockHandle, 4006);
            try
            {
               foreach (TECU xTX in fECUs.Values)
               {
                  rv.Add(xTX.Copy());
               }
            }
            finally
            {
               TFCLockManager.Unlock(fLockHandle);
            }
         }
         catch (TLockNotFoundException)
         { /* well it doesn't exist any longer, so we don't need to do anything 
               about it but it's a matter of record.
            */
         }
         return rv;
      }

   }  // TECUList

}
