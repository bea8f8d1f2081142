// Stand-in of Boo's runtime library: only the helper that the compiled scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Boo's + on a string: the string followed by the value's text.</summary>
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}
