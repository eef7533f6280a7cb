using System.IO;
using System.IO.Compression;

namespace GalleDor.Utilities
{
  public static class TCompress
  {
    /// <summary>
    /// Writes the gunzipped content of aSource to aDestination. When anOverwrite is false and
    /// aDestination exists, throws IOException.
    /// </summary>
    public static void Decompress(string aSource, string aDestination, bool anOverwrite)
    {
      using FileStream lSource = new FileStream(aSource, FileMode.Open, FileAccess.Read, FileShare.Read);
      using GZipStream lUnzip = new GZipStream(lSource, CompressionMode.Decompress);
      using FileStream lDestination = new FileStream(aDestination, anOverwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write);
      lUnzip.CopyTo(lDestination);
    }
  }
}
