namespace SydaTia.Game
{
    /// <summary>
    /// An entity EntityMgr ticks and numbers; nothing gives it components, so it does nothing itself.
    /// </summary>
    public class EntityBase
    {
        public int EntityID { get; set; }

        public void Tick(float dt)
        {
        }

        public void Dispose()
        {
        }
    }
}
