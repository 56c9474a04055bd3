// Stand-in for the maker's analytics wrappers (CrashlyticsHandler, FirebaseAnalyticsHandler).
// Not Crashlytics or Firebase: each tracked event is printed.
using System;

public static class CrashlyticsHandler
{
    public static void TrackEvent(ReachedPage page, int levelNum) { Console.WriteLine("[analytics] Crashlytics " + page + " " + levelNum); }
    public static void TrackPurchaseEvent(string productId) { Console.WriteLine("[analytics] Crashlytics purchase " + productId); }
}

public static class FirebaseAnalyticsHandler
{
    public static void TrackEvent(int levelNum, string page) { Console.WriteLine("[analytics] Firebase " + page + " " + levelNum); }
    public static void TrackEvent(string page) { Console.WriteLine("[analytics] Firebase " + page); }
}
