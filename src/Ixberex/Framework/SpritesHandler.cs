namespace Ixberex
{
    /// <summary>
    /// Sprite cache of the game; sprites load by name from Resources, so it holds nothing yet.
    /// </summary>
    public class SpritesHandler
    {
    }
}
