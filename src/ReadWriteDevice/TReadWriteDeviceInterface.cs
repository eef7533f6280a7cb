namespace GalleDor.ReadWriteDevice
{
  /// <summary>
  /// Defines the common methods that a read/write device must implement
  /// </summary>
  public interface TReadWriteDeviceInterface
  {
    /// <summary>
    /// Open the read/write device
    /// </summary>
    /// <returns>True if open was successful, otherwise false</returns>
    bool Open();

    /// <summary>
    /// Close the read/write device
    /// </summary>
    void Close();

    /// <summary>
    /// Read bytes from the read/write device
    /// </summary>
    /// <param name="aBuffer">Output byte[] for data from read/write device</param>
    /// <returns>Number of bytes read from the read/write device</returns>
    uint Read(byte[] aBuffer);

    /// <summary>
    /// Write bytes to the read/write device
    /// </summary>
    /// <param name="aBuffer">Input byte[] for data to write to read/write device</param>
    /// <returns>True if writes completed successfully, otherwise false</returns>
    bool Write(byte[] aBuffer);

    /// <summary>
    /// Returns the status of the read/write device, true if open, otherwise false
    /// </summary>
    bool IsConnected();

    /// <summary>
    /// Clears the read buffer in the read/write device
    /// </summary>
    /// <returns>Number of bytes that were in the read buffer</returns>
    uint Purge();
  }
}
