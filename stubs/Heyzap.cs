// Stand-in for the Heyzap ad SDK: Start only notes that ads were started and with which
// publisher id; it reaches no ad server and shows no ad.
namespace Heyzap
{
    public static class HeyzapAds
    {
        /// <summary>The publisher id of the last Start, null until ads are started.</summary>
        public static string PublisherId;

        public static void Start(string publisherId, int options)
        {
            PublisherId = publisherId;
        }
    }
}
