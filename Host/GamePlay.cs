// The host program's GamePlay scene, built in code: the quiz round and its dialogs.
using System.Linq;
using UnityEngine;

static partial class Program
{
    /// <summary>
    /// Builds the GamePlay scene: the game panel with its labels, sprites and four answer items, a
    /// use-item button, the help window, and the shared Tilitips and Pause dialogs.
    /// </summary>
    static void GamePlay()
    {
        GameObject root = Common(Obj("UI Root"));
        Obj("GameControl").AddComponent<GameControl>();

        UI_GamePanel panel = Obj("UI_GamePanel", root).AddComponent<UI_GamePanel>();
        panel.m_UIroot = Obj("GameRoot", panel.gameObject);
        // The animator goes on GameRoot, the object that holds the panel's widgets.
        panel.m_animator = panel.m_UIroot.AddComponent<Animator>();
        panel.m_TixingSprite = Sprite("Category", panel.m_UIroot);
        panel.m_PersonSprite = Sprite("Person", panel.m_UIroot);
        panel.m_PersonName = Sprite("PersonName", panel.m_UIroot);
        panel.m_Questions = Label("Question", panel.m_UIroot);
        panel.m_CDtime = Label("Countdown", panel.m_UIroot);
        panel.m_QuestionDone = Label("Progress", panel.m_UIroot);
        panel.m_SPcount = Label("SP", panel.m_UIroot);
        panel.m_ItemCount = Label("Items", panel.m_UIroot);
        panel.m_ItemSprite = Sprite("ItemIcon", panel.m_UIroot, "item").gameObject;
        panel.m_DialogOB = Obj("Dialog", panel.m_UIroot, false);
        panel.m_dialogSprite = Sprite("DialogSprite", panel.m_DialogOB);
        // ABCD gives four QuestionItems, A to D in that order, and ToArray creates them at once.
        panel.m_QuestionItemList = "ABCD".Select(letter =>
        {
            QuestionItem item = Button(letter.ToString(), panel.m_UIroot).AddComponent<QuestionItem>();
            item.m_background = Sprite("Back", item.gameObject);
            item.m_checksprite = Sprite("Check", item.gameObject);
            item.m_label = Label("Answer", item.gameObject);
            return item;
        }).ToArray();
        Button("UseItem", panel.m_UIroot).AddComponent<Btn_Useitem>();

        UI_help help = Obj("UI_help", root).AddComponent<UI_help>();
        help.m_UIroot = Obj("HelpRoot", help.gameObject);
        Label("HelpText", help.m_UIroot, "lbl_help");
        help.m_ItemIcon = Sprite("HelpItem", help.m_UIroot, "item").gameObject;

        // Of the shared dialogs only Tilitips and Pause are built here, so this scene has no Gift,
        // Exit or UnlockTips window.
        Tilitips(root);
        Pause(root);
    }
}
