/*
 * Registers remote-config handlers and builds the GET requests that read key-value settings from
 * the remote config service. Each handler is created and added to m_LstHandlers. It is then
 * initialised with either the shared "all" channel or the device's SDK channel and stored in a
 * public field for other managers to read, such as coinDampingHandler used by the egg-break
 * reward. EarlyInit covers the WeChat login and privacy handlers, and Init covers the rest.
 */
using Proyecto26;
using System.Collections.Generic;
using SydaTia.Game;

namespace Ixberex
{

    public class CreditRemoteConfMgr : TSingleton<CreditRemoteConfMgr>
    {
        
        /// <summary>
        /// Request headers used by every request this class builds; Init sets Content-Encoding to
        /// gzip.
        /// </summary>
        Dictionary<string, string> m_Headers = new Dictionary<string, string>();

        List<CreditRCHandler> m_LstHandlers = new List<CreditRCHandler>();

        //公共配置参数
        public CreditRCCommonParamHandler commonHandler;

        //提现配置
        public CreditRCWithdrawHandler withdrawHandler;

        //金币弹窗
        public CreditRCCtrUpHandler coinCtrHandler;

        //全屏广告，固定间隔弹窗
        public CreditRCCtrUpHandler fullCtrHandler;

        //全屏广告-广告CD
        public CreditRCAdCDHandler fullAdHandler;

        //邀请推广
        public CreditRCInvitationHandler invitationHandler;
        
        //金币收益系数
        public CreditRCCoinDampHandler coinDampingHandler;

        //活动中提现配置
        public CreditRCActivityHandler actHandler;

        //排行榜参数配置
        public CreditRCRankingParamHandler rankingParamHandler;

        //插屏
        public CreditRCCtrUpHandler interHandler;

        //通知配置
        public CreditRCNoticeHandler noticeHandler;

        //微信登陆开关
        public CreditRCWechatLoginHandler wechatHandler;

        //隐私协议开关
        public CreditRCPrivacyHandler privacyHandler;

        // 转盘配置
        public CreditRCWheelHandler wheelHandler;
        public CreditRCWheelVersionHandler wheelVersionHandler;

        //转发增强 开关
        public CreditRCWeChatShareHandler weChatShareHandler;
        #region Funcs

        public void Init()
        {
            // The header is added or overwritten, so calling Init again does not throw on the
            // existing key.
            if (!m_Headers.ContainsKey("Content-Encoding"))
            {
                m_Headers.Add("Content-Encoding", "gzip");
            }
            else
            {
                m_Headers["Content-Encoding"] = "gzip";
            }

            string channelId = CustomExtensions.GetSDKChannel();

             // The handlers from here through wheelVersionHandler read the shared "all" channel;
             // the ones after read the device's SDK channel.
             fullAdHandler = RegisterHandler("all", new CreditRCAdCDHandler("fullad_cd"));
             invitationHandler = RegisterHandler("all", new CreditRCInvitationHandler());
             coinDampingHandler = RegisterHandler("all", new CreditRCCoinDampHandler());

             commonHandler = RegisterHandler("all", new CreditRCCommonParamHandler());

            // 转盘
            wheelHandler = RegisterHandler("all", new CreditRCWheelHandler());
            wheelVersionHandler = RegisterHandler("all", new CreditRCWheelVersionHandler());
            //微信自定义文案
            weChatShareHandler = RegisterHandler(channelId, new CreditRCWeChatShareHandler());
            //rank排序参数
            rankingParamHandler = RegisterHandler(channelId, new CreditRCRankingParamHandler());

            withdrawHandler = RegisterHandler(channelId, new CreditRCWithdrawHandler());

             coinCtrHandler = RegisterHandler(channelId, new CreditRCCtrUpHandler("ctrup_frequency"));

             fullCtrHandler = RegisterHandler(channelId, new CreditRCCtrUpHandler("ctrup_frequency_full"));

             actHandler = RegisterHandler(channelId, new CreditRCActivityHandler());

             interHandler = RegisterHandler(channelId, new CreditRCCtrUpHandler("ctrlshow_inter"));

             noticeHandler = RegisterHandler(channelId, new CreditRCNoticeHandler());



        }

        public void EarlyInit()
        {
            string channelId = CustomExtensions.GetSDKChannel();
            //微信开关
            wechatHandler = RegisterHandler(channelId, new CreditRCWechatLoginHandler());
            privacyHandler = RegisterHandler(channelId, new CreditRCPrivacyHandler());
        }

        /// <summary>
        /// Init(channelId) runs before the handler is returned, so each public field receives an
        /// already initialised instance.
        /// </summary>
        T RegisterHandler<T>(string channelId, T handler) where T : CreditRCHandler
        {
            m_LstHandlers.Add(handler);

            handler.Init(channelId);

            return handler;
        }

        public RequestHelper GetRequestHelper_Get(string key, string channelId)
        {
            // For key "fullad_cd" and channel "all" this gives remoteConfUrl + "/v1/kv/" +
            // remoteConfAppName + "/all/fullad_cd".
            string url = string.Format("/v1/kv/{0}/{1}/{2}", CreditHttpConfig.remoteConfAppName, channelId, key);

            // Each request waits up to 15 seconds and is retried up to 3 times, with 5 seconds
            // between attempts, per these RequestHelper settings.
            return new RequestHelper()
            {
                Uri = CreditHttpConfig.remoteConfUrl + url,
                Method = "GET",
                Timeout = 15,
                Retries = 3,
                RetrySecondsDelay = 5,
                ContentType = "application/json",
                Headers = m_Headers
            };

        }
        #endregion
    }

}
