// Stand-in for the phone's store tasks (Microsoft.Phone.Tasks of the Windows Phone 7 SDK), which exist only on the phone:
// Show writes one line naming the store page it would open.
using System;

namespace Microsoft.Phone.Tasks
{
    public enum MarketplaceContentType { Applications }

    public class MarketplaceReviewTask
    {
        public void Show()
        {
            Console.WriteLine("Store: the review page of Blek would open here.");
        }
    }

    public class MarketplaceDetailTask
    {
        public MarketplaceContentType ContentType { get; set; }
        public string ContentIdentifier { get; set; }

        public void Show()
        {
            Console.WriteLine("Store: the details page of " + ContentType + " " + ContentIdentifier + " would open here.");
        }
    }
}
