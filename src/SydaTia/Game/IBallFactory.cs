using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// Takes a ball out of a pool.
    /// </summary>
    public interface IBallFactory
    {
        BallBase CreateBall(GameObjectPool pool);
    }
}
