namespace Z{
    /// <summary>
    /// What an ad provider offers the game.
    /// </summary>
    public interface IAds
    {
        void LoadAd();

        void ShowAd();

        void HideAd();

        bool isAdReady();
    }
}
