/*
 * Runs a jackpot draw. StartDraw picks a reward id from CreditJackpotMgr, shows a cover image and
 * steps it across the reward slots, and EndDraw then grants the reward according to its configured
 * type. Coin rewards go to the server through MissionSubmit and finish later, in AddCoinReward
 * when OnJackPotActDone arrives or in OnCreditRequestTimeout. The other handled types are credited
 * locally and finish at once. The caller's callback is kept in m_Callback and runs at most once
 * per stored callback, because CallBack clears it. Init must run before StartDraw, since it
 * registers the events and fills the slots.
 */
using UnityEngine;
using SydaTia.Game;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Ixberex
{
    public class CreditDrawGroup : MonoBehaviour
    {
        [SerializeField] private Image m_CoverImg;
        [SerializeField] private List<CreditDrawItemBase> m_RwdItemList = new List<CreditDrawItemBase>();

        /// <summary>
        /// True while no draw is running. StartDraw clears it and EndDraw sets it again.
        /// </summary>
        private bool m_DrawStop = true;
        private int m_RwdId;
        /// <summary>
        /// Wraps the chosen id in ResetChooseList. Because the size is (id + 1) % 8, id 7 gives an
        /// empty list.
        /// </summary>
        private const int REWARD_TOTAL_NUM = 8;
        /// <summary>
        /// Only its count matters: it sets how many slow steps the last pass of CoverImgMove takes.
        /// </summary>
        private List<Transform> m_ChooseList = new List<Transform>();
        private Action m_Callback = null;
        /// <summary>
        /// Fetched lazily on the first CheckAddReward.
        /// </summary>
        private CreditJackpotData m_SaveData = null;
        private AbstractPanel m_ParentPanel = null;
        private bool m_IsTest = false;

        public void Init(AbstractPanel _parentPanel, bool _istest = false)
        {
            this.m_IsTest = _istest;
            this.m_ParentPanel = _parentPanel;
            m_ParentPanel.RegisterEvent<CreditEventID>(CreditEventID.OnJackPotActDone, AddCoinReward);
            _parentPanel.RegisterEvent<CreditEventID>(CreditEventID.OnCreditRequestTimeout, OnCreditRequestTimeout);
            InitItems();
        }

        /// <summary>
        /// Acts only while a draw's callback is still pending. It runs the callback, adds one to
        /// the drawn count, lowers the current draw count in the save data and hides the cover.
        /// </summary>
        private void OnCreditRequestTimeout(int key, params object[] param)
        {
            if (m_Callback != null)
            {
                CallBack();
                DataClassHandler<CreditJackpotData>.data.AddDrawnCount(1);
                DataClassHandler<CreditJackpotData>.data.SubCurrentDrawCount();
                m_CoverImg.gameObject.SetActive(false);
                m_Callback = null;
            }
        }

        /// <summary>
        /// Makes three fast laps over every slot at 0.05 s per step, then a slow pass of
        /// m_ChooseList.Count steps at 0.1 s each. With 8 slots the fast laps take 24 steps, or 1.2
        /// s. For id 3 the slow pass has 4 steps and ends on slot 3. For id 7 the slow pass is
        /// skipped and the cover stays on the last slot of the fast laps.
        /// </summary>
        private IEnumerator CoverImgMove()
        {
            for (int i = 0; i < m_RwdItemList.Count; ++i)
            {
                m_CoverImg.transform.position = m_RwdItemList[i].transform.position;
                yield return new WaitForSeconds(0.05f);
            }
            for (int i = 0; i < m_RwdItemList.Count; ++i)
            {
                m_CoverImg.transform.position = m_RwdItemList[i].transform.position;
                yield return new WaitForSeconds(0.05f);
            }
            for (int i = 0; i < m_RwdItemList.Count; ++i)
            {
                m_CoverImg.transform.position = m_RwdItemList[i].transform.position;
                yield return new WaitForSeconds(0.05f);
            }
            for (int i = 0; i < m_ChooseList.Count; ++i)
            {
                // Indexes m_RwdItemList directly. m_ChooseList holds the same transforms in the
                // same order, so only its count is used here.
                m_CoverImg.transform.position = m_RwdItemList[i].transform.position;
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(0.1f);
            EndDraw();
        }

        private int GetRwdId()
        {
            return CreditJackpotMgr.S.GetRandomDrawId();
        }

        /// <summary>
        /// Fills the list with the first (id + 1) % 8 slot transforms. For example, id 2 gives
        /// slots 0, 1 and 2. m_RwdItemList must hold at least that many entries.
        /// </summary>
        private void ResetChooseList()
        {
            m_ChooseList.Clear();
            for (int i = 0; i < (m_RwdId + 1) % REWARD_TOTAL_NUM; ++i)
            {
                m_ChooseList.Add(m_RwdItemList[i].transform);
            }
        }

        /// <summary>
        /// Looks up the config for m_RwdId and branches on its type string. A coin reward is only
        /// submitted here, and its callback and popup wait for AddCoinReward or a timeout. Piece
        /// rewards add their amount to the save data, hide the cover, run the callback and open the
        /// popup. Types not listed do nothing, which leaves the callback pending.
        /// </summary>
        private void CheckAddReward()
        {
            if (m_SaveData == null)
                m_SaveData = DataClassHandler<CreditJackpotData>.data;

            var _confData = TDCreditJackpotItemTable.GetData(m_RwdId);
            switch (_confData.type.GetStringEnum<PropertyType>())
            {
                case PropertyType.Coin:
                    CreditServerMgr.S.MissionSubmit(_confData.portId);
                    break;
                case PropertyType.CoinBagPiece:
                    m_SaveData.AddCoinBagPiece(_confData.amount);
                    m_CoverImg.gameObject.SetActive(false);
                    CallBack();
                    UIMgr.S.OpenPanel<CreditUI>(CreditUI.CreditJackpotPopPanel, m_RwdId);
                    break;
                case PropertyType.IphonePiece:
                case PropertyType.TvPiece:
                    m_SaveData.AddPhoneChips(_confData.amount);
                    m_CoverImg.gameObject.SetActive(false);
                    var _data = m_SaveData.GetSingleDrawItemData(_confData.id);
                    // The null-conditional skips the count when no draw record exists for this id.
                    _data?.AddOneTime();
                    CallBack();
                    UIMgr.S.OpenPanel<CreditUI>(CreditUI.CreditJackpotPopPanel, m_RwdId);
                    break;
                case PropertyType.IphoneSuperPiece:
                case PropertyType.TvSuperPiece:
                    m_SaveData.AddSuperPhoneChips(_confData.amount);
                    m_CoverImg.gameObject.SetActive(false);
                    var _datas = m_SaveData.GetSingleDrawItemData(_confData.id);
                    _datas?.AddOneTime();
                    CallBack();
                    UIMgr.S.OpenPanel<CreditUI>(CreditUI.CreditJackpotPopPanel, m_RwdId);
                    break;
            }
        }

        /// <summary>
        /// The draw is marked as stopped before the reward is granted, so IsDrawStop returns true
        /// even while a coin reward is still waiting on the server.
        /// </summary>
        private void EndDraw()
        {
            m_DrawStop = true;
            CheckAddReward();
            if (m_IsTest)
            {
                EventSystem.S.Send(CreditEventID.CreditRefreshDrawTestDatas, m_RwdId);
            }
        }

        private void CallBack()
        {
            if (m_Callback != null)
            {
                m_Callback();
                m_Callback = null;
            }
        }

        /// <summary>
        /// Expects args[0] to be a port id and args[1] an amount. Calls with fewer than two args,
        /// or with a port id that matches no jackpot config, are ignored. Otherwise it hides the
        /// cover, runs the pending callback and opens the popup with the reward id, port id and
        /// amount.
        /// </summary>
        private void AddCoinReward(int key, params object[] args)
        {
            if (args != null && args.Length > 1)
            {
                var _key = args[0].ToString();
                var _value = args[1].ToString();

                var _data = TDCreditJackpotItemTable.GetConfByPortId(_key);
                if (_data == null)
                    return;
                m_CoverImg.gameObject.SetActive(false);
                CallBack();
                UIMgr.S.OpenPanel<CreditUI>(CreditUI.CreditJackpotPopPanel, m_RwdId, _key, _value);
                if (m_IsTest)
                {
                    EventSystem.S.Send(CreditEventID.CreditRefreshDrawTestDatas, m_RwdId);
                }
            }
        }

        public void StartDraw(Action _callback)
        {
            // The id is chosen first so that ResetChooseList can size the slow pass from it.
            m_RwdId = GetRwdId();
            m_DrawStop = false;
            ResetChooseList();
            // A null callback leaves any earlier stored callback in place.
            if (_callback != null)
            {
                m_Callback = _callback;
            }
            m_CoverImg.gameObject.SetActive(true);
            // Test mode grants the reward at once and skips the animation.
            if (m_IsTest)
            {
                EndDraw();
                return;
            }
            StartCoroutine(CoverImgMove());
        }

        public bool IsDrawStop()
        {
            if (m_DrawStop)
                return true;
            return false;
        }

        private void InitItems()
        {
            // Slot idx is given config id idx, so the slot order follows the config ids.
            // m_RwdItemList needs at least TDCreditJackpotItemTable.count entries.
            for (int idx = 0; idx < TDCreditJackpotItemTable.count; ++idx)
            {
                m_RwdItemList[idx].Init(m_ParentPanel, idx, m_IsTest);
            }
        }
    }
}
