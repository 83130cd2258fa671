/*
 * Opens real panels through UIMgr after registering each panel's resource path with UIDataTable,
 * then checks where panels sit under the UI root, what closing removes and how a top panel's
 * callbacks are used. Open starts a fresh process on every call, so each test begins with an empty
 * UI.
 */
using System;
using System.IO;
using Ixberex;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class PanelTests
    {
        enum TestKey { Ping }

        static T Open<T>(UIID id) where T : AbstractPanel
        {
            TestProcess.Start();
            // Points the panel id at a resource path built as "UI/" plus the id's name.
            UIDataTable.AddPanelData(id, null, "UI/" + id, true, 0);
            UIMgr.S.OpenPanel(id);
            return UIMgr.S.uiRoot.panelRoot.GetComponentInChildren<T>();
        }

        [Fact]
        public void OpenThenCloseSelf()
        {
            RulePanel panel = Open<RulePanel>(UIID.RulePanel);
            Assert.True(panel.gameObject.activeInHierarchy);
            // Opening the panel also adds a MaskPanel under the panel root, and closing removes
            // it.
            Assert.NotNull(UIMgr.S.uiRoot.panelRoot.Find("MaskPanel"));
            panel.CloseSelfPanel();
            // One frame lets the destruction finish; Unity's overloaded == then reports the
            // destroyed panel as null.
            EngineHost.RunFrame();
            Assert.True(panel == null);
            Assert.Null(UIMgr.S.uiRoot.panelRoot.Find("MaskPanel"));
        }

        [Fact]
        public void EventsAreDroppedOnClose()
        {
            RulePanel panel = Open<RulePanel>(UIID.RulePanel);
            int count = 0;
            // A listener registered through the panel is dropped on close, so only the first Send
            // counts.
            panel.RegisterEvent(TestKey.Ping, (key, args) => count++);
            EventSystem.S.Send(TestKey.Ping);
            panel.CloseSelfPanel();
            EventSystem.S.Send(TestKey.Ping);
            Assert.Equal(1, count);
        }

        [Fact]
        public void TopPanelArgsFollowTheCallback()
        {
            Open<RulePanel>(UIID.RulePanel);
            UIDataTable.AddPanelData(UIID.SplashPanel, null, "UI/SplashPanel", true, 0);
            AbstractPanel opened = null;
            bool listened = false;
            // The second argument receives the opened panel; the Action is run when the panel's
            // close button is clicked.
            UIMgr.S.OpenTopPanel(UIID.SplashPanel, p => opened = p, (Action)(() => listened = true));
            Assert.IsType<SplashPanel>(opened);
            // A top panel is parented outside the normal panel root.
            Assert.NotEqual(UIMgr.S.uiRoot.panelRoot, opened.transform.parent);
            opened.transform.Find("m_BtnClose").GetComponent<Button>().onClick.Invoke();
            Assert.True(listened);
        }
    }
}
