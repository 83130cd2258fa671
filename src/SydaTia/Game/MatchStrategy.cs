namespace SydaTia.Game
{
    /// <summary>
    /// How a tapped ball selects what it clears; specials share their numbers with BallType.
    /// </summary>
    public enum MatchStrategy
    {
        Normal = 0,
        Horizental = 105,
        Cross = 106,
        Circle = 107,
        RedBag = 108,
        UnClickAble = 200,
    }
}
