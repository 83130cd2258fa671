/*
 * Declares a singleton module that has no members of its own.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class BallMapModule : TSingleton<BallMapModule>
    {

    }
}
