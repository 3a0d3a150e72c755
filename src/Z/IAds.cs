namespace Z
{
    /// <summary>
    /// What every ad network's wrapper offers the game.
    /// </summary>
    public interface IAds
    {
        void Configure(string _idAndroid, string _IdIOS, bool _testMode);
        void LoadAd();
        void ShowAd();
        void HideAd();
        bool isAdReady();
    }
}
