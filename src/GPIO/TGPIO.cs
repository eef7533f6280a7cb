/*
 * A GPIO callback signature, the on/off state of an IO, and the IO lines as bit flags, so IO_1 |
 * IO_3 is 0x05.
 */
namespace GalleDor.GPIO
{
  using System;
  using System.Collections.Concurrent;

  public delegate void TGPIOCallback(TGPIO_IO anIO, TGPIOState aState);

  public enum TGPIOState
  {
    Unknown = 0,
    On,
    Off
  }

  [Flags]
  public enum TGPIO_IO
  {
    Unknown = 0x00,
    IO_1 = 0x01,
    IO_2 = 0x02,
    IO_3 = 0x04,
    IO_4 = 0x08,
  }
}
