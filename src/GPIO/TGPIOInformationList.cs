namespace GalleDor.GPIO
{
  /// <summary>
  /// The GPIO inputs in use, in order: each input's bit in the inputs' state and its index among the values.
  /// </summary>
  public class TGPIOInformationList
  {
    private readonly TGPIO_IO[] fGPIOs;

    public TGPIOInformationList(TGPIO_IO anIOs)
    {
      fGPIOs = Enum.GetValues<TGPIO_IO>().Where(anIO => anIO != TGPIO_IO.Unknown && anIOs.HasFlag(anIO)).ToArray();
    }

    public int InputsMask
    {
      get { return fGPIOs.Aggregate(0, (aMask, anIO) => aMask | (int)anIO); }
    }

    public int InputMask(TGPIO_IO anIO)
    {
      return ValueIndex(anIO) == -1 ? -1 : (int)anIO;
    }

    public TGPIO_IO[] GPIOs()
    {
      return (TGPIO_IO[])fGPIOs.Clone();
    }

    public int ValueIndex(TGPIO_IO anIO)
    {
      return Array.IndexOf(fGPIOs, anIO);
    }
  }

  /// <summary>
  /// The states of the inputs of a TGPIOInformationList, by value index, read from the inputs' bits
  /// (a negative state: not yet known).
  /// </summary>
  public class TGPIOStates
  {
    private readonly TGPIOState[] fStates;

    public TGPIOStates(TGPIOInformationList aList, int aState)
    {
      fStates = aList.GPIOs().Select(anIO => aState < 0 ? TGPIOState.Unknown : ((aState & (int)anIO) != 0 ? TGPIOState.On : TGPIOState.Off)).ToArray();
    }

    public TGPIOState this[int anIndex]
    {
      get { return anIndex >= 0 && anIndex < fStates.Length ? fStates[anIndex] : TGPIOState.Unknown; }
    }
  }
}
