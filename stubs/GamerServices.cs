// Stand-in for the phone's store as XNA on Windows Phone 7 reaches it (Microsoft.Xna.Framework.GamerServices.Guide),
// which MonoGame does not have. It always answers trial; only a test's own call may set IsTrialMode otherwise.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool IsTrialMode { get; internal set; } = true;

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Store: the buy page of Blek would open here.");
        }
    }
}
