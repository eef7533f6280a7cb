/*
 * Tracks up to TSnapShotCounters.MaxCounters (10) message counters, each a TPGNSeconds keyed by
 * network, source and PGN, in a fixed array that fills in order. Callers register counters with
 * AddCounter, pass each received message to Increment, take a TSnapShotCounters with
 * SnapShotCounters, and later pass it to Seconds, Minutes or Hours. Those compare each slot's
 * count with the snapshot and then rewrite the snapshot to the current counts. Snapshot positions
 * match slot indices, so slots are never moved or freed; RemoveCounter only marks a counter
 * inactive. Two flags record whether any active J1939 or J1708 counter was ever incremented.
 */
using System;
using System.Collections.Generic;

using GalleDor.MiniGPSTime;
using GalleDor.Enumerations;

namespace GalleDor.JBusDataClasses
{


   // ----------------------------------------------------
   public class TIntervalCounters
   {
      /// <summary>
      /// Slots 0 to fNextSlot-1 hold counters and later slots stay null, so every loop stops at
      /// fNextSlot.
      /// </summary>
      private readonly TPGNSeconds[] fBasis;
      private Int32 fNextSlot;
      private Boolean fJ1939Activity = false;
      private Boolean fJ1708Activity = false;
      /// <summary>
      /// Per-network intervals-per-second handed to each counter when it is added or reactivated;
      /// nothing in this class changes them after construction.
      /// </summary>
      private Double fJ1939IntervalsPerSecond;
      private Double fJ1708IntervalsPerSecond;
      // --------------------------
      public TIntervalCounters(Double aJ1939IntervalsPerSecond, Double aJ1708IntervalsPerSecond)
      {
         fJ1939IntervalsPerSecond = aJ1939IntervalsPerSecond;
         fJ1708IntervalsPerSecond = aJ1708IntervalsPerSecond;
         fBasis = new TPGNSeconds[TSnapShotCounters.MaxCounters];
         for (Int32 i = 0; i < TSnapShotCounters.MaxCounters; i++)
         {
            fBasis[i] = null;
         }
      }

      // --------------------------
      public Double GetIntervalsPerSecond(TECUNetwork aNetwork)
      {
         // Any network other than J1708 or J1939 falls through and returns -1.
         switch (aNetwork)
         {
            case TECUNetwork.J1708: return fJ1708IntervalsPerSecond;
            case TECUNetwork.J1939: return fJ1939IntervalsPerSecond;
         }
         return -1;
      }

      // internal
      private TPGNSeconds FindBasis(Boolean anIsJ1939, UInt16 aSource, UInt32 aPGN)
      {
         // Within TPGNSeconds, if anIsJ1939 = true then aSource = 0 and vice versa
         UInt32 xK = TPGNSeconds.MakeKey(anIsJ1939, aSource, aPGN);
         // Linear scan of the used slots only, at most 10 comparisons; returns the first slot
         // whose key matches.
         for (Int32 i = 0; i < fNextSlot; i++)
         {
            if (fBasis[i].Key == xK)
            {
               return fBasis[i];
            }
         }
         return null;
      }
      // --------------------------
      public Boolean AddCounter(Boolean anIsJ1939, UInt16 aSource, UInt32 aPGN, Double anExpectedCountPerSecond)
      {
         // The more (but not all) checking is done in TPGNSeconds
         // It can throw an exception

         // Within TPGNSeconds, if anIsJ1939 = true then aSource = 0 and vice versa
         TPGNSeconds tpX = FindBasis(anIsJ1939, aSource, aPGN);
         // A new key takes the next free slot, or the method returns false once all 10 are in use.
         // The counter gets its own network's intervals-per-second.
         if (tpX == null)
         {
            if (fNextSlot >= TSnapShotCounters.MaxCounters)
            {
               return false;
            }
            fBasis[fNextSlot] = new TPGNSeconds(anIsJ1939,
                                                aSource,
                                                aPGN,
                                                anExpectedCountPerSecond,
                                                (anIsJ1939 ? fJ1939IntervalsPerSecond : fJ1708IntervalsPerSecond));
            fNextSlot = fNextSlot + 1;
            return true;
         }
         // A key that is already present but inactive keeps its slot and count history and is
         // reactivated with the new expected rate. An already active duplicate returns false.
         if (!tpX.Active)
         {
            tpX.ExpectedCountPerSecond = anExpectedCountPerSecond;
            tpX.IntervalsPerSecond = (tpX.IsJ1939() ? fJ1939IntervalsPerSecond : fJ1708IntervalsPerSecond);
            tpX.Active = true;
            return true;
         }
         return false;
      }
      // --------------------------
      public Boolean RemoveCounter(Boolean anIsJ1939, UInt16 aSource, UInt32 aPGN)
      {
         // Within TPGNSeconds, if anIsJ1939 = true then aSource = 0 and vice versa
         TPGNSeconds tpX = FindBasis(anIsJ1939, aSource, aPGN);
         if (tpX == null)
         {
            return false;
         }
         // The slot is kept so that snapshot indices stay aligned, and AddCounter with the same
         // key can reactivate it. The method returns false only when the key was never added.
         tpX.Active = false;
         return true;
      }
      // --------------------------
      public void Increment(Boolean anIsJ1939, UInt16 aSource, UInt32 aPGN)
      {
         // Within TPGNSeconds, if anIsJ1939 = true then aSource = 0 and vice versa
         UInt32 xK = TPGNSeconds.MakeKey(anIsJ1939, aSource, aPGN);
         for (Int32 i = 0; i < fNextSlot; i++)
         {
            TPGNSeconds xI = fBasis[i];
            if (xI.Key == xK)
            {
               // Messages for inactive counters are ignored and do not set the activity flags. The
               // scan stops at the first key match either way.
               if (xI.Active)
               {
                  xI.Increment();
                  if (anIsJ1939)
                  {
                     // Nothing in this class clears these flags once they are set.
                     fJ1939Activity = true;
                  }
                  else
                  {
                     fJ1708Activity = true;
                  }
               }
               break;
            }
         }
      }
      // --------------------------
      public TSnapShotCounters SnapShotCounters()
      {
         TSnapShotCounters rv = new TSnapShotCounters();
         for (Int32 i = 0; i < fNextSlot; i++)
         {
            // Snapshot index i takes slot i's current count; indices of unused slots stay 0.
            rv.Set(i, fBasis[i].CurrentCount);
         }
         return rv;
      }
      // --------------------------
      public Double Seconds(TSnapShotCounters aSnapShot, Double anIntervalBias)
      {
         // Starting from 0 means the result is 0 when there are no counters, and it never goes
         // below 0.
         Double sMax = 0;
         TPGNSeconds xI;
         // we handle the case when the counter is not active as well.
         for (Int32 i = 0; i < fNextSlot; i++)
         {
            xI = fBasis[i];
            // The largest per-counter value wins. Inactive counters are measured here as well.
            sMax = Math.Max(sMax, xI.Seconds(aSnapShot.Get(i), anIntervalBias));
            // Advancing the snapshot makes the next call measure from this point. Calling Seconds,
            // Minutes or Hours twice with one snapshot therefore gives different results.
            aSnapShot.Set(i, xI.CurrentCount);
         }
         return sMax;
      }
      // --------------------------
      public Double Minutes(TSnapShotCounters aSnapShot, Double anIntervalBias)
      {
         // Goes through Seconds, so it also advances the snapshot; for example, 90 seconds gives
         // 1.5.
         return Seconds(aSnapShot, anIntervalBias) / 60;
      }
      // --------------------------
      public Double Hours(TSnapShotCounters aSnapShot, Double anIntervalBias)
      {
         return Seconds(aSnapShot, anIntervalBias) / 3600;
      }
      // --------------------------
      public Boolean PGNInList(UInt32 aPGN)
      {
         // Checks every used slot, including inactive ones, and leaves the match to PGNInKey.
         for (Int32 i = 0; i < fNextSlot; i++)
         {
            if (fBasis[i].PGNInKey(aPGN))
            {
               return true;
            }
         }
         return false;
      }
      // --------------------------
      public UInt32[] Keys()
      {
         // Keys come in slot order, inactive counters included; IsJ1939 and PGN below decode them.
         UInt32[] rv = new UInt32[fNextSlot];
         for (Int32 i = 0; i < fNextSlot; i++)
         {
            rv[i] = fBasis[i].Key;
         }
         return rv;
      }
      // --------------------------
      public static Boolean IsJ1939(UInt32 aKey)
      {
         return TPGNSeconds.IsJ1939(aKey);
      }
      // --------------------------
      public static UInt32 PGN(UInt32 aKey)
      {
         return TPGNSeconds.PGN(aKey);
      }
      // --------------------------
      public Boolean J1939Activity
      {
         get { return fJ1939Activity; }
      }

      // --------------------------
      public Boolean J1708Activity
      {
         get { return fJ1708Activity; }
      }

      // --------------------------
      public List<TIntervalCounterRecord> Counters()
      {
         List<TIntervalCounterRecord> rv = new List<TIntervalCounterRecord>();
         for (Int32 xI = 0; xI < fNextSlot; xI++)
         {
            TPGNSeconds ps = fBasis[xI];
            // Only active counters are listed, so this can be shorter than Keys().
            if (ps.Active)
            {
               TIntervalCounterRecord tr = new TIntervalCounterRecord();
               tr.Network = ps.IsJ1939() ? TECUNetwork.J1939 : TECUNetwork.J1708;
               tr.Source = ps.Source();
               tr.PGN = ps.PGN();
               tr.ExpectedCountPerSecond = ps.ExpectedCountPerSecond;
               //
               rv.Add(tr);
            }
         }
         return rv;
      }
      
   }  // TIntervalCounters

   // ----------------------------------------------------
   public class TSnapShotCounters
   {
      /// <summary>
      /// Also sizes the slot array in TIntervalCounters, so the two stay the same length.
      /// </summary>
      public const Int32 MaxCounters = 10;

      private readonly UInt32[] fCounters = new UInt32[MaxCounters];

      public TSnapShotCounters()
      {
         for (Int32 i = 0; i < MaxCounters; i++)
         {
            fCounters[i] = 0;
         }
      }

      public void Set(Int32 aCounter, UInt32 aValue)
      {
         // Set ignores out-of-range indices, and Get reads them as 0.
         if ((aCounter >= 0) && (aCounter < MaxCounters))
         {
            fCounters[aCounter] = aValue;
         }
      }

      public UInt32 Get(Int32 aCounter)
      {
         if ((aCounter >= 0) && (aCounter < MaxCounters))
         {
            return fCounters[aCounter];
         }
         return 0;
      }

      /// <summary>
      /// Makes an independent array, so advancing one copy in Seconds leaves the other unchanged.
      /// </summary>
      public TSnapShotCounters Copy()
      {
         TSnapShotCounters rv = new TSnapShotCounters();
         for (Int32 i = 0; i < MaxCounters; i++)
         {
            rv.fCounters[i] = fCounters[i];
         }
         return rv;
      }

   }  // TSnapShotCounters

}
