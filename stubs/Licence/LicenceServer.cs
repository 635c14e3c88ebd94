// Stand-in for the licence server that ServerMain asks about settings.ini's DesyncKey at resource start.
// The real server can't be reached from here, so this one refuses every key, always: -1, which appsync ignores.
namespace TelleRen.Licence
{
    public static class LicenceServer
    {
        /// <summary>The licence's number for the key, or -1 when the key is refused.</summary>
        public static int Check(string desyncKey)
        {
            return -1;
        }
    }
}
