using Android.Content;

namespace GalleDor.DigiWVA;

public static class TDigiWVAUtilities
{
    public static List<byte[]> GetMessages(Intent anIntent)
    {
        return new List<byte[]>();
    }
}
