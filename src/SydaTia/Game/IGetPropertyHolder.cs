namespace SydaTia.Game
{
    /// <summary>
    /// Shows the reward panel again after the reward ad.
    /// </summary>
    public interface IGetPropertyHolder
    {
        void ShowPropertyPanel();
    }
}
