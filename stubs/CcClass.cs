// Stand-in for the ad mediation's CcClass: it keeps each interstitial request and shows nothing.
using System.Collections.Generic;

public static class CcClass
{
    public static readonly List<(int, int)> requests = new List<(int, int)>();

    public static void post_show_inter(int place, int kind) => requests.Add((place, kind));
}
