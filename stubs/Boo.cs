// Stand-in for the Boo runtime (Boo.Lang is not served): only the call that life.cs makes.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Boo's + of a string and a value: the value's text joined on, so "X" + 2 gives "X2".
        public static string op_Addition(string left, object right)
        {
            return left + right;
        }
    }
}
