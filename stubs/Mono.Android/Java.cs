// Stand-in for Xamarin.Android's Java.Lang and Java.IO bindings: only the members the app calls.
namespace Java.Lang
{
    /// <summary>
    /// Plain managed classes with no Java object behind them.
    /// </summary>
    public class Object
    {
    }

    public sealed class Integer : Object
    {
        private readonly int value;

        private Integer(int value)
        {
            this.value = value;
        }

        public static Integer ValueOf(int value) => new Integer(value);

        public static explicit operator int(Integer integer) => integer.value;
    }

    public sealed class Boolean : Object
    {
        public static readonly Boolean True = new Boolean();
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = System.IO.Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }
    }
}
