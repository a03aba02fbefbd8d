// Small replacement for the two calls of UnityScript's Boo runtime that RaceLogic makes (NuGet does not serve it).
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool ToBool(object value) => value is bool b ? b : value != null;
        public static string op_Addition(string left, object right) => left + right;
    }
}
