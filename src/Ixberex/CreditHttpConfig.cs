/*
 * Keeps server, remote config, WeChat and agreement link settings in a ScriptableObject asset
 * loaded from Resources on first use. S loads and caches the asset, and each static property reads
 * one serialized field through S, so callers need no instance. If the asset is missing or of
 * another type, S stays null and the load is retried on the next access, and any property read
 * then throws NullReferenceException.
 */
using System;
using UnityEngine;

namespace Ixberex
{
    [Serializable]
    public class CreditHttpConfig : ScriptableObject
    {
        /// <summary>
        /// Stored with its Resources/ prefix; ResourcesPath2Path removes it before Resources.Load
        /// is called.
        /// </summary>
        private const string CREDIT_HTTP_CONFIG_PATH = "Resources/Config/CreditHttpConfig";

        /// <summary>
        /// Drops the first 10 characters, the length of "Resources/":
        /// "Resources/Config/CreditHttpConfig" becomes "Config/CreditHttpConfig", the relative form
        /// Resources.Load expects. A path shorter than 10 characters throws.
        /// </summary>
        private static string ResourcesPath2Path(string path)
        {
            return path.Substring(10);
        }

        /// <summary>
        /// Values serialized in the asset override these initializers; the initializers only seed
        /// newly created assets.
        /// </summary>
        [SerializeField] private string m_BaseUrl = "http://203.0.113.10:8080";
        [SerializeField] private string m_SignKey = "YOUR_SIGN_KEY";
        [SerializeField] private string m_RemoteConfUrl = "http://203.0.113.11";
        [SerializeField] private string m_RemoteConfAppName = "YOUR_REMOTE_CONF_APP_NAME";
        [SerializeField] private string m_WXAppid;
        [SerializeField] private string m_WXSecret;
        [SerializeField] private string m_UserAgreement;
		[SerializeField] private string m_Privacy;
		[SerializeField] private string m_FAQ;
		[SerializeField] private string m_CooperationAgreement;
        [SerializeField] private string m_LogoutAgreement;
        [SerializeField] private string m_ShareLink;
 
        private static CreditHttpConfig LoadInstance()
        {
            // Resources.Load returns null when nothing is at the path, and the as cast below also
            // gives null for an asset of another type.
            var _obj = Resources.Load(ResourcesPath2Path(CREDIT_HTTP_CONFIG_PATH));

            if (_obj == null)
            {
                Log.e("Not Find Mail Config File.");
                return null;
            }

            s_Instance = _obj as CreditHttpConfig;
            return s_Instance;
        }

        /// <summary>
        /// Cache shared by every static property; it stays null until a load succeeds.
        /// </summary>
        private static CreditHttpConfig s_Instance = null;

        public static CreditHttpConfig S
        {
            get
            {
                // Unity's overloaded == also reports a destroyed asset as null, so an unloaded
                // instance is loaded again here.
                if (s_Instance == null)
                {
                    s_Instance = LoadInstance();
                }

                return s_Instance;
            }
        }

        public static string baseUrl
        {
            get
            {
                return S.m_BaseUrl;
            }
        }

        public static string signKey
        {
            get
            {
                return S.m_SignKey;
            }
        }

        public static string remoteConfUrl
        {
            get
            {
                return S.m_RemoteConfUrl;
            }
        }

        public static string remoteConfAppName
        {
            get
            {
                return S.m_RemoteConfAppName;
            }
        }

        public static string wxAppid
        {
            get
            {
                return S.m_WXAppid;
            }
        }

        public static string wxSecret
        {
            get
            {
                return S.m_WXSecret;
            }
        }

        public static string userAgreement
        {
            get
            {
                return S.m_UserAgreement;
            }
        }

        public static string privacyAgreement
        {
            get
            {
                return S.m_Privacy;
            }
        }

        public static string FAQ
        {
            get
            {
                return S.m_FAQ;
            }
        }

		public static string cooperAgreement
        {
            get
            {
                return S.m_CooperationAgreement;
            }
        }

        public static string logoutAgreement
        {
            get
            {
                return S.m_LogoutAgreement;
            }
        }

        public static string shareLink
        {
            get
            {
                return S.m_ShareLink;
            }
        }
    }
}
