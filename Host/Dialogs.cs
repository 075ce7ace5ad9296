// The host program's dialogs that both the GameMain and the GamePlay scene hold.
using System.Linq;
using UnityEngine;

static partial class Program
{
    /// <summary>An effect prefab that removes itself after a second.</summary>
    static GameObject Effect(string name)
    {
        // Effect builds a new object on each call, so every caller gets its own effect object.
        GameObject effect = Obj(name);
        effect.AddComponent<Renderer>();
        effect.AddComponent<DestoryEffect>().m_DestoryTime = 1f;
        // 3000 equals the value Unity uses for its Transparent render queue.
        effect.AddComponent<RenderQuene>().m_renderQueue = 3000;
        Engine.MakePrefab(effect);
        return effect;
    }

    /// <summary>
    /// Builds the UI_Tilitips window under root and wires its title, three tip labels, the enter
    /// button and three buy packs into it; both GameMain and GamePlay call it.
    /// </summary>
    static void Tilitips(GameObject root)
    {
        UI_Tilitips tips = Obj("UI_Tilitips", root).AddComponent<UI_Tilitips>();
        tips.m_UIroot = Obj("TiliRoot", tips.gameObject);
        tips.m_Titlelabel = Label("TiliTitle", tips.m_UIroot);
        tips.m_weixin1 = Label("Tip1", tips.m_UIroot);
        tips.m_weixin2 = Label("Tip2", tips.m_UIroot);
        tips.m_weixin3 = Label("Tip3", tips.m_UIroot);
        GameObject enter = Button("TiliEnter", tips.m_UIroot);
        tips.m_tilienter = enter.AddComponent<Btn_tiliEnter>();
        tips.m_tilienter.m_background = Sprite("TiliEnterBack", enter, "button");
        tips.m_tilienter.m_label = Label("TiliEnterText", enter, "lbl_tili_enter");
        // GetComponent gives null when enter has no BoxCollider, and m_collider then stays null.
        tips.m_tilienter.m_collider = enter.GetComponent<BoxCollider>();
        // Select is lazy, so ToArray runs it at once: all three packs, Pack_0, Pack_1 and Pack_2
        // from Range(0, 3), exist before the method returns and are built only once.
        tips.m_BuyItemList = Enumerable.Range(0, 3).Select(i =>
        {
            GameObject pack = Button("Pack_" + i, tips.m_UIroot);
            BuytipsItem item = pack.AddComponent<BuytipsItem>();
            // item.Buy is bound to this item, so each pack calls the Buy of its own BuytipsItem.
            Bind(pack, item.Buy);
            item.m_icon = Sprite("Icon", pack);
            item.m_itemNum = Label("Amount", pack);
            item.m_itemPrice = Label("Price", pack);
            return item;
        }).ToArray();
    }

    /// <summary>The pause window, its settings button, and the about dialog with its buttons.</summary>
    static void Pause(GameObject root)
    {
        UI_pause pause = Obj("UI_pause", root).AddComponent<UI_pause>();
        pause.UIroot = Obj("PauseRoot", pause.gameObject, false);
        Label("SettingsTitle", pause.UIroot, "lbl_settings");
        pause.m_animator = pause.UIroot.AddComponent<Animator>();
        pause.m_BGM_Slider = Obj("MusicSlider", pause.UIroot).AddComponent<UISlider>();
        pause.m_Clip_Slider = Obj("SoundSlider", pause.UIroot).AddComponent<UISlider>();
        // Range(1, 5) yields 1 to 5, so each slider gets five blocks under its own object:
        // MusicBlock1 to MusicBlock5, and SoundBlock1 to SoundBlock5.
        pause.m_BGM_Block = Enumerable.Range(1, 5).Select(i => Sprite("MusicBlock" + i, pause.m_BGM_Slider.gameObject, "block").gameObject).ToArray();
        pause.m_Clip_Block = Enumerable.Range(1, 5).Select(i => Sprite("SoundBlock" + i, pause.m_Clip_Slider.gameObject, "block").gameObject).ToArray();
        // Each name's position is cast to BtnType, so the names must stay in the order of the
        // enum's values; moving one changes the type that button gets.
        string[] names = { "Continue", "MusicOff", "MusicOn", "SoundOff", "SoundOn", "BackToMenu", "About" };
        for (int i = 0; i < names.Length; i++)
        {
            VolumeButton button = Button(names[i], pause.UIroot).AddComponent<VolumeButton>();
            button.type = (VolumeButton.BtnType)i;
            button.m_PauseWin = pause.gameObject;
            // The button whose index equals CloseWin's value becomes the pause window's m_GoonBtn.
            if (button.type == VolumeButton.BtnType.CloseWin) pause.m_GoonBtn = button.gameObject;
        }
        // Settings and AboutOpen hang from root rather than from the pause or about roots, so they
        // sit outside both windows.
        GameObject settings = Button("Settings", root);
        Bind(settings, settings.AddComponent<PauseBtn>().Click_Check);

        UI_TipsOK about = Obj("UI_TipsOK", root).AddComponent<UI_TipsOK>();
        about.m_UIroot = Obj("AboutRoot", about.gameObject, false);
        about.m_lable = Label("AboutText", about.m_UIroot);
        about.m_CloseBtn = Button("AboutClose", about.m_UIroot);
        about.m_CloseBtn.AddComponent<Btn_tipsok>().m_type = Btn_tipsok.m_tipsType.close;
        Button("AboutOpen", root).AddComponent<Btn_tipsok>().m_type = Btn_tipsok.m_tipsType.open;
    }

    /// <summary>
    /// Builds UI_Exit under root with one yes and one no Btn_exits button; only GameMain calls it.
    /// </summary>
    static void Exit(GameObject root)
    {
        UI_Exit exit = Obj("UI_Exit", root).AddComponent<UI_Exit>();
        exit.m_UIroot = Obj("ExitRoot", exit.gameObject);
        Label("ExitText", exit.m_UIroot, "lbl_exit_ask");
        exit.m_Confirm = Button("ExitYes", exit.m_UIroot);
        exit.m_Confirm.AddComponent<Btn_exits>().m_type = Btn_exits.exitstype.yes;
        exit.m_Cancel = Button("ExitNo", exit.m_UIroot);
        exit.m_Cancel.AddComponent<Btn_exits>().m_type = Btn_exits.exitstype.no;
    }
}
