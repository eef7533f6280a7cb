// Stand-in for Java.IO (java.io as bound for .NET for Android): only the members the service calls.
using System.IO;

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        private readonly string path;

        public File(string path)
        {
            this.path = path;
        }

        public string AbsolutePath => Path.GetFullPath(path);
    }
}
