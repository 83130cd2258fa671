namespace SydaTia.Game
{
    /// <summary>
    /// Reward kinds; the value indexes the reward panel's icons, the name matches table strings.
    /// </summary>
    public enum PropertyType
    {
        Upgrade,
        Coin,
        GameToken,
        IphonePiece,
        IphoneSuperPiece,
        CoinBagPiece,
        TvPiece,
        TvSuperPiece,
        Item,
    }
}
