/*
 * Takes a ball object from the given pool and returns its BallBase component.
 */
using UnityEngine;
using Ixberex;
namespace SydaTia.Game
{
    /// <summary>
    /// 球对象生产工厂
    /// </summary>
    public class BallFactory : IBallFactory
    {
        public BallBase CreateBall(GameObjectPool pool)
        {
            BallBase ball = null;
            
            GameObject _go = pool.Allocate();

            if (_go != null)
            {
                ball = _go.GetComponent<BallBase>();
            }
            else
            {
                // Logged when the pool gives no object; the caller then gets null.
                Log.e("Couldnot found Component {0}", typeof(BallBase));
            }
            return ball;
        }
    }
}
