using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Remote image (the player's portrait). Only the URL is kept; nothing is downloaded.
    /// </summary>
    public class NetImageView : MonoBehaviour
    {
        public string imageUrl { get; set; }
    }
}
