namespace RenlaNex.Properties
{
    internal static class Resources
    {
        internal static byte[] _7segment { get { return null; } }
    }
}
