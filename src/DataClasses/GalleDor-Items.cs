/*
 * Holds the program's items in one list keyed by numeric id, with lookups by id and
 * case-insensitive lookups by name. TValueItem keeps a value set from outside through
 * UpdateNonSPNItem, and TSPNItem exposes a TROFCValue tied to an SPN. EventOn and EventOff fan
 * events out to every item, and each item decides for itself whether to act. FixupItemReferences
 * must run after all items are added so that items referring to others by name can resolve them.
 * Read access to a single item goes through the TROBaseItem wrappers returned by Item.
 */
using System.Text;
using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.USCulture;
using GalleDor.Utilities;
namespace GalleDor.DataClasses;

//	COLLECTION OF SOURCES, SPNs, USER DEFINED ITEMS 
//	PLUS ACCUMULATORS. WITH FETCH, AND UPDATING FUNCTIONS

internal class TValueItem: TBaseItem
  {
  #region Initialisation
  private TFCVARIANT fValue;
  /// <summary>
  /// Set by SetValue and cleared by the first Changed call after it.
  /// </summary>
  private bool fChanged;

  public TValueItem(ulong anId, string aName, TFCVARIANT aValue)
    {
    fId = anId;
    fName = aName;
    fValue = aValue;
    }
  #endregion
  
  #region Implementation

  protected override TFCVARIANT GetValue()
    {
    return fValue;
    }
  public override void Reset()
    {
    }
  public override void Run(ulong anEvent)
    {
    }
  public override void Stop(ulong anEvent)
    {
    }
  public override void Reset(ulong anEvent)
    {
    }
  public override TFCType DataType()
    {
    return fValue.FCType;
    }
  protected override ushort GetSPN()
    {
    return (ushort)TJBusSPN.SPNNotAvailable;
    }
  public override void FixupItemReferences(TItemList anItemList)
    {
    }
  public override bool Changed()
    {
    if(!fChanged)
      return false;
    fChanged = false;
    return true;
    }
	public override string ToString()
		{
    return "Value Item ID " + USInfo.ToString(Id) + " Name " + Name;
		}

	public override long LastUpdatedTicks()
		{
		return FCDateTime.TFCDateTime.Ticks;
		}

  public void SetValue(TFCVARIANT aValue)
		{
    fValue = aValue;
    fChanged = true;
    }
  #endregion
  }

internal class TSPNItem: TBaseItem
  {
  #region Initialisation
  private ushort fSPN;
  /// <summary>
  /// Supplies value, type, change flag and timestamp; the parameterless constructor leaves it
  /// unassigned.
  /// </summary>
  private readonly TROFCValue fSPNValue;

  public TSPNItem()
    {
    }
  
  public TSPNItem(ulong anId, string aName, ushort aSPN, TROFCValue aSPNValue)
    {
    fId = anId;
    fName = aName;
    fSPN = aSPN;
    fSPNValue = aSPNValue;
    }
  
  #endregion
  #region Implementation
  protected override TFCVARIANT GetValue()
    {
    return fSPNValue.Value;
    }
  public override void Reset()
    {
    fSPNValue.ResetValue();
    }
  public override void Run(ulong anEvent)
    {
    }
  public override void Stop(ulong anEvent)
    {
    }
  public override void Reset(ulong anEvent)
    {
    }
  public override TFCType DataType()
    {
    return fSPNValue.FCType;
    }
  protected override ushort GetSPN()
    {
    return fSPN;
    }
  public override void FixupItemReferences(TItemList anItemList)
    {
    }
  public override bool Changed()
    {
    return fSPNValue.Changed;
    }

	public override string ToString()
		{
    return "SPN Item ID " + USInfo.ToString(Id) + " Name " + Name + " for " + TJBusSPNUtilities.SPNName(fSPN);
		}
  
	public override long LastUpdatedTicks()
		{
		return fSPNValue.LastUpdatedTicks;
		}
  #endregion
  }
  
internal class TItemNameList: SortedList<string,ulong> //is name->id
  {
  #region Initialisation
  public TItemNameList ()
    {
    }
  #endregion
  }
  
/// <summary>
/// Items sorted by id; name lookups scan linearly in id order and return the first case-insensitive
/// match.
/// </summary>
internal class TItemList: SortedList<ulong,TBaseItem>
  {
  #region Initialisation
  public TItemList()
    {
    }
  #endregion
  #region Implementation
  private TBaseItem fDefaultItem;
  /// <summary>
  /// Write-only; an id not in the list is ignored and leaves the previous default in place.
  /// </summary>
  public ulong DefaultItem
    {
    set
      {
      TBaseItem aDefaultItem=Get(value);
      if(aDefaultItem != null)
        fDefaultItem = aDefaultItem;
      }
    }

  public TBaseItem Get(ulong anId)
    {
    TBaseItem anObject;
    if(!TryGetValue(anId,out anObject))
      return null;
    return anObject;
    }
  
  /// <summary>
  /// Keyed by the item's own Id; SortedList.Add throws ArgumentException for an id already present.
  /// </summary>
  public void Add(TBaseItem aValue)
    {
    base.Add(aValue.Id,aValue);
    }

  public string Name(ulong aHandle)
    {
    TBaseItem anItem=Get(aHandle);
    if(anItem==null)
      return "";
    return anItem.Name;
    }
  
  /// <summary>
  /// Returns GalleDorConstants.UnusedItemHandle when no name matches, so callers can pass the
  /// result straight to the id-based lookups.
  /// </summary>
  public ulong Handle(string aName)
    {
    foreach(var entry in this)
      {
      TBaseItem anItem=entry.Value;
      if(string.Compare(aName,anItem.Name,true)==0)  // use this if you want e.g. DI1 and di1 to be the same
        return anItem.Id;
      }
    return GalleDorConstants.UnusedItemHandle;
    }
  
  /// <summary>
  /// An unknown handle yields an empty Double-typed variant rather than null.
  /// </summary>
  public TFCVARIANT Value(ulong aHandle)
    {
    TBaseItem anItem=Get(aHandle);
    if(anItem==null)
      return new TFCVARIANT(TFCType.Double);
    return anItem.Value;
    }

  public ulong[] Handles()
    {
    ulong[] Result=new ulong[Count];
    Keys.CopyTo(Result,0);
    return Result;
    }
  
  public string[] Names()
    {
    string[] Result=new string[Count];
    int x=0;
    foreach(var entry in this)
      {
      TBaseItem anItem=entry.Value;
      Result[x++]=anItem.Name;
      }
    return Result;
    }

  /// <summary>
  /// Every item receives Run followed by Reset for the same event; each item decides whether the
  /// event concerns it.
  /// </summary>
  public void EventOn(ulong anEvent)
    {
    foreach(var entry in this)
      {
      TBaseItem anItem=entry.Value;
      anItem.Run(anEvent);
      anItem.Reset(anEvent);
      }
    }

  public void EventOff(ulong anEvent)
    {
    foreach(var entry in this)
      {
      TBaseItem anItem=entry.Value;
      anItem.Stop(anEvent);
      }
    }

  public void ResetItem(ulong aHandle)
    {
    TBaseItem anItem=Get(aHandle);
    anItem?.Reset();
    }

  /// <summary>
  /// Falls back to a wrapper of the default item for an unknown handle, and returns null only when
  /// no default has been set.
  /// </summary>
  public TROBaseItem Item(ulong aHandle)
    {
    TBaseItem anItem=Get(aHandle);
    if(anItem!=null)
      return new TROBaseItem(anItem);
    if(fDefaultItem!=null)
      return new TROBaseItem(fDefaultItem);
    return null;
    }

  public TROBaseItem Item(string aName)
    {
    return Item(Handle(aName));
    }
  
  /// <summary>
  /// Call after all items are added, because accumulators resolve the item names they refer to
  /// against this list.
  /// </summary>
  public void FixupItemReferences()
    {
    foreach(var entry in this)
      {
      TBaseItem anItem=entry.Value;
      anItem.FixupItemReferences(this);
      }
    }
  
  public override string ToString()
    {
    StringBuilder Result=new();
    foreach(var entry in this)
      {
      TBaseItem anItem=entry.Value;
      Result.AppendLine(anItem.ToString());
      }
    return Result.ToString();
    }
  
  public TFCNameValue[] FetchItems()
    {
    TFCNameValue[] Result=new TFCNameValue[Count];
    int i=0;
    foreach(var entry in this)
      {
      TBaseItem anItem=entry.Value;
      Result[i++]=new TFCNameValue(anItem.Name,anItem.Value);
      }
    return Result;
    }
  
  public string ItemDescription(ulong aHandle)
    {
    TBaseItem anItem=Get(aHandle);
    if(anItem==null)
      return "No Item";
    return anItem.ToString();
    }
  
  public string ItemDescription(string aName)
    {
    ulong aHandle=Handle(aName);
    return ItemDescription(aHandle);
    }

  /// <summary>
  /// Three outcomes: the SPN of a matching TSPNItem, SPNNotAvailable for a matching item of any
  /// other kind, and SPNUnknown when no name matches. Exists relies on the last case.
  /// </summary>
  public ushort SPN(string aName)
    {
    foreach(var entry in this)
      {
      TBaseItem anItem=entry.Value;
      if(string.Compare(aName,anItem.Name,true)==0)  // use this if you want e.g. DI1 and di1 to be the same
        return anItem is TSPNItem ? anItem.SPN: (ushort)TJBusSPN.SPNNotAvailable;
      }
    return (ushort)TJBusSPN.SPNUnknown;
    }
  
  public bool Exists(string aName)
	  {
    return SPN(aName) != (ushort)TJBusSPN.SPNUnknown;
    }
    
  /// <summary>
  /// Only the first name match counts: if it is not a TValueItem, the method returns false without
  /// looking further.
  /// </summary>
  public bool UpdateNonSPNItem(string aName, TFCVARIANT aValue)
    {
    foreach(var entry in this)
      {
      TBaseItem anItem=entry.Value;
      if(string.Compare(aName,anItem.Name,true) != 0)
        continue;
      if(anItem is TValueItem valueItem)
        {
        valueItem.SetValue(aValue);
        return true;
        }
      return false;
      }
    return false;
    }
  
  /// <summary>
  /// One tab-separated line per item: the name, the SPN number, and the SPN as its TJBusSPN enum
  /// name.
  /// </summary>
  public string ToMapping()
    {
    StringBuilder Result=new();
    
    foreach(var entry in this)
      {
      TBaseItem anItem=entry.Value;
      ushort s= anItem.SPN;
      Result.AppendLine(anItem.Name + "\t" + s + "\t" + (TJBusSPN)s);
      }
    return Result.ToString();
    }  
  #endregion
  }
