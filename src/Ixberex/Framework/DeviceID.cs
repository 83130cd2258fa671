using System;
using UnityEngine;

namespace Ixberex
{
    /// <summary>
    /// Stable device id: generated once and kept in PlayerPrefs.
    /// </summary>
    public static class DeviceID
    {
        private const string KEY = "Ixberex_DeviceID";

        public static string Get()
        {
            string id = PlayerPrefs.GetString(KEY, "");
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString("N");
                PlayerPrefs.SetString(KEY, id);
            }
            return id;
        }
    }
}
