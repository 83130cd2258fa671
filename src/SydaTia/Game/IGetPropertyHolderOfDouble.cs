namespace SydaTia.Game
{
    /// <summary>
    /// Shows the doubled reward panel after the reward ad.
    /// </summary>
    public interface IGetPropertyHolderOfDouble
    {
        void ShowPropertyPanel();
    }
}
