namespace SydaTia.Game
{
    /// <summary>
    /// Ball kinds. Member names are prefab names; colours are 0-4, each special equals its MatchStrategy.
    /// </summary>
    public enum BallType
    {
        RedBall = 0,
        YellowBall = 1,
        BlueBall = 2,
        GreenBall = 3,
        PurpleBall = 4,
        IceBox = 101,
        ShellBall = 102,
        HorizentalBall = 105,
        CrossBall = 106,
        CircleBall = 107,
        RedBagBall = 108,
    }
}
