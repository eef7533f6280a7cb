/*
 * Abstract base for items that hold an id and a name, expose Value and SPN through abstract
 * getters, and declare event handling, data type, reference fixup and change tracking for
 * subclasses.
 */
using System;

namespace GalleDor.DataClasses
{
  internal abstract class TBaseItem
  {
    protected ulong fId = 0;
    protected string fName;
    public string Name
    {
      get
      {
        return fName;
      }
    }
    
    /// <summary>
    /// Each read calls GetValue again, so the value is not cached here.
    /// </summary>
    public TFCVARIANT Value
    {
      get
      {
        return GetValue();
      }
    }
    protected abstract TFCVARIANT GetValue();
    
    public ulong Id
    {
      get
      {
        return fId;
      }
    }
    
    public ushort SPN
    {
      get
      {
        return GetSPN();
      }
    }
    
    public abstract void Run(ulong anEvent);
    public abstract void Stop(ulong anEvent);
    public abstract void Reset(ulong anEvent);
    public abstract void Reset();
    public abstract GalleDor.Enumerations.TFCType DataType();
    protected abstract ushort GetSPN();
    public abstract void FixupItemReferences(TItemList anItemList);
    public abstract bool Changed();
    public abstract Int64 LastUpdatedTicks();
  }
}
