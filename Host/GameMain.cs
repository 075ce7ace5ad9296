// The host program's GameMain scene, built in code: the category menu, stage select and their dialogs.
using System.Linq;
using UnityEngine;

static partial class Program
{
    /// <summary>
    /// Builds the GameMain scene: the UI root, GameControl, the viewport, the notice, the message
    /// box, all five dialogs and three buy buttons, then stage select and the category menu.
    /// </summary>
    static void GameMain()
    {
        GameObject root = Common(Obj("UI Root"));
        Obj("GameControl").AddComponent<GameControl>();
        root.AddComponent<TixingStatu>();

        GameObject viewport = Obj("ViewportCamera");
        viewport.AddComponent<Camera>();
        UIViewport fit = viewport.AddComponent<UIViewport>();
        // TopLeft at (-0.5, 0.5) and BottomRight at (0.5, -0.5) are opposite corners of a one-unit
        // square centred on their parent's origin.
        fit.topLeft = Obj("TopLeft", root).transform;
        fit.topLeft.localPosition = new Vector3(-0.5f, 0.5f, 0);
        fit.bottomRight = Obj("BottomRight", root).transform;
        fit.bottomRight.localPosition = new Vector3(0.5f, -0.5f, 0);

        UI_Announcement notice = Obj("UI_Announcement", root).AddComponent<UI_Announcement>();
        notice.m_back = Sprite("NoticeBack", notice.gameObject, "notice").gameObject;
        notice.m_text = Label("NoticeText", notice.gameObject, "lbl_paomadeng_1");
        // The notice text starts 640 units to the right of its parent's origin along x.
        notice.m_text.transform.localPosition = new Vector3(640, 0, 0);
        notice.m_speed = 400f;
        notice.m_waitTime = 2f;

        UI_MessageBox box = Obj("UI_MessageBox", root).AddComponent<UI_MessageBox>();
        box.m_UIroot = Obj("MessageRoot", box.gameObject);
        box.m_Messages = Label("Message", box.m_UIroot);
        box.m_Btn_Comfirm = Button("Confirm", box.m_UIroot);
        // Confirm and Cancel are bound to the box's own handlers, so the same UI_MessageBox gets
        // both clicks.
        Bind(box.m_Btn_Comfirm, box.OnConfirmClick);
        box.m_Btn_Cancel = Button("Cancel", box.m_UIroot);
        Bind(box.m_Btn_Cancel, box.OnCancelClick);

        // GameMain builds all five dialogs, while GamePlay reuses only Tilitips and Pause.
        Tilitips(root);
        Gift(root);
        Pause(root);
        Exit(root);
        UnlockTips(root);
        // Each tuple pairs a button name with its Btn_Buyitem type: BuySP gets sp, BuyItem gets
        // item and Libao gets libao. Each button is bound to the check_click of its own component.
        foreach (var (name, type) in new[] { ("BuySP", Btn_Buyitem.m_itemType.sp), ("BuyItem", Btn_Buyitem.m_itemType.item), ("Libao", Btn_Buyitem.m_itemType.libao) })
        {
            GameObject button = Button(name, root);
            Btn_Buyitem buy = button.AddComponent<Btn_Buyitem>();
            buy.m_type = type;
            Bind(button, buy.check_click);
        }
        StageSelect(root);
        Categories(root);
    }

    /// <summary>
    /// Builds the UI_buytips_bratelix window: a code field with its input and checker, an error
    /// group, a result group with a get button, and a close button.
    /// </summary>
    static void Gift(GameObject root)
    {
        UI_buytips_bratelix gift = Obj("UI_buytips", root).AddComponent<UI_buytips_bratelix>();
        gift.m_UIroot = Obj("GiftRoot", gift.gameObject);
        gift.m_label_title = Label("GiftTitle", gift.m_UIroot);
        gift.m_keypanel = Obj("GiftKeys", gift.m_UIroot);
        GameObject field = Button("GiftCode", gift.m_keypanel);
        gift.m_uiinput = field.AddComponent<UIInput>();
        gift.m_uiinput.label = Label("GiftCodeText", field);
        gift.m_uiinput.label.gameObject.AddComponent<LabelStringToUp>();
        LibaoCheck check = field.AddComponent<LibaoCheck>();
        // LibaoCheck gets the same UIInput that the window holds in m_uiinput, so both read one
        // value.
        check.m_input = gift.m_uiinput;
        Bind(field, check.ClickInput);
        gift.m_jihuomacuo = Obj("GiftError", gift.m_UIroot);
        gift.m_ErrorLabel = Label("GiftErrorText", gift.m_jihuomacuo);
        gift.m_buyback = Obj("GiftResult", gift.m_UIroot);
        gift.m_AddtiliNum = Label("GiftStamina", gift.m_buyback);
        gift.m_AdddaojuNum = Label("GiftItems", gift.m_buyback);
        gift.m_GetBtn = Button("GiftGet", gift.m_buyback);
        // GetlibaoConfirm lives on the get button itself, and its confirmGet is that button's
        // bound handler.
        Bind(gift.m_GetBtn, gift.m_GetBtn.AddComponent<GetlibaoConfirm>().confirmGet);
        // The close button gets its Btn_CloseBuytips but no Bind call, unlike the field and the
        // get button.
        Button("GiftClose", gift.m_UIroot).AddComponent<Btn_CloseBuytips>();
    }

    /// <summary>
    /// Builds UI_unlocktips with two Stay buttons of type state and one Go button.
    /// </summary>
    static void UnlockTips(GameObject root)
    {
        UI_unlocktips tips = Obj("UI_unlocktips", root).AddComponent<UI_unlocktips>();
        tips.m_UIroot = Obj("UnlockRoot", tips.gameObject, false);
        tips.m_person = Sprite("UnlockPerson", tips.m_UIroot);
        tips.m_unlocktype = Sprite("UnlockType", tips.m_UIroot);
        tips.m_Type = Label("UnlockNew", tips.m_UIroot, "lbl_unlock_new");
        tips.m_textForBtn = Label("UnlockButtonText", tips.m_UIroot);
        tips.m_GO = Sprite("GoSprite", tips.m_UIroot, "go");
        tips.m_Stay = Sprite("StaySprite", tips.m_UIroot, "stay");
        tips.m_BtnStay = Button("Stay", tips.m_UIroot);
        tips.m_BtnStay.AddComponent<Btn_unlockTips>().m_type = Btn_unlockTips.exitstype.state;
        tips.m_BtnStay2 = Button("Stay2", tips.m_UIroot);
        // Stay and Stay2 carry the same state type, so Btn_unlockTips treats them alike as far as
        // its type goes.
        tips.m_BtnStay2.AddComponent<Btn_unlockTips>().m_type = Btn_unlockTips.exitstype.state;
        tips.m_BtnGo = Button("Go", tips.m_UIroot);
        tips.m_BtnGo.AddComponent<Btn_unlockTips>().m_type = Btn_unlockTips.exitstype.go;
        // m_NowLook starts on the Go button.
        tips.m_NowLook = tips.m_BtnGo;
    }

    /// <summary>
    /// Builds the stage select panel with ten StageItems, two effects and a return button.
    /// </summary>
    static void StageSelect(GameObject root)
    {
        UI_stageselect stages = Obj("UI_stageselect", root).AddComponent<UI_stageselect>();
        stages.m_UIroot = Obj("StageRoot", stages.gameObject, false);
        Label("StageTitle", stages.m_UIroot, "lbl_choose_stage");
        stages.m_TixingSprite = Sprite("Category", stages.m_UIroot);
        stages.m_SPCountGO = Obj("StageSPCount", stages.m_UIroot);
        stages.m_lb_SP = Label("StageSP", stages.m_SPCountGO);
        stages.m_lb_SPCD = Label("StageSPCD", stages.m_SPCountGO);
        // Each letter of ABCDEFGHIJ names one stage button, giving ten items, A to J in that
        // order. ToArray builds them all at once, and only once.
        stages.m_StageItemList = "ABCDEFGHIJ".Select(letter =>
        {
            GameObject button = Button(letter.ToString(), stages.m_UIroot);
            StageItem item = button.AddComponent<StageItem>();
            item.m_lockGameobject = Sprite("Lock", button, "lock").gameObject;
            // Range(1, 3) gives Star1, Star2 and Star3, so m_GameStartList holds three star
            // sprites for each stage.
            item.m_GameStartList = Enumerable.Range(1, 3).Select(i => Sprite("Star" + i, button, "star")).ToArray();
            item.m_label = Label("Score", button);
            return item;
        }).ToArray();
        stages.m_unlockEffect = Effect("StageUnlockEffect");
        stages.m_StarEffect = Effect("StarEffect");
        // The return button carries Btn_returnTixing, MySoundControl and SwitchTixing on one
        // object, and only SwitchTixing.Switchtixing is bound.
        GameObject back = Button("Return", stages.m_UIroot);
        back.AddComponent<Btn_returnTixing>();
        back.AddComponent<MySoundControl>().m_SoundID = 1010;
        Bind(back, back.AddComponent<SwitchTixing>().Switchtixing);
    }

    /// <summary>
    /// Builds the category menu: six tables in a scroll view, the SP counter, two page arrows and
    /// an unlock effect.
    /// </summary>
    static void Categories(GameObject root)
    {
        UI_TixingPanel menu = Obj("UI_TixingPanel", root).AddComponent<UI_TixingPanel>();
        menu.m_UIroot = Obj("TixingRoot", menu.gameObject);
        Label("TixingTitle", menu.m_UIroot, "lbl_choose_tixing");
        menu.m_ScrollBar = Obj("ScrollBar", menu.m_UIroot).AddComponent<UIScrollBar>();
        menu.m_ScrollView = Obj("ScrollView", menu.m_UIroot);
        // The SpringPanel is added disabled, so Unity does not run its Update until something
        // enables it.
        menu.m_ScrollView.AddComponent<SpringPanel>().enabled = false;
        // Both arrays have six slots, indexed by the same i that each table's Btn_ChooseQues
        // receives as m_index.
        menu.m_TableList = new GameObject[6];
        menu.m_LockSprite = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            GameObject table = Button("Table_" + i, menu.m_ScrollView);
            // Tables are 1422 units apart along x: table 0 is at 0, table 1 at 1422 and table 5 at
            // 7110.
            table.transform.localPosition = new Vector3(1422 * i, 0, 0);
            Btn_ChooseQues choose = table.AddComponent<Btn_ChooseQues>();
            choose.m_index = i;
            Sprite("Name", table, "Question_" + i);
            menu.m_LockSprite[i] = Sprite("Lock_" + i, table, "lock").gameObject;
            // Only tables 1, 2 and 3 get an unlock object; tables 0, 4 and 5 have none.
            if (i >= 1 && i <= 3) Obj("Unlock_" + i, table).AddComponent<Btn_Unlock>().m_chooseQues = choose;
            menu.m_TableList[i] = table;
        }
        menu.m_SPCountGO = Obj("SPCount", menu.m_UIroot);
        menu.m_lb_SP = Label("SP", menu.m_SPCountGO);
        menu.m_lb_SPCD = Label("SPCD", menu.m_SPCountGO);
        // Arrow reads m_UIroot and m_ScrollView, so both must be set before these calls, or it
        // meets null.
        menu.m_Larrow = Arrow("ArrowLeft", menu, Btn_SwitchLR.BtnType.left);
        menu.m_Rarrow = Arrow("ArrowRight", menu, Btn_SwitchLR.BtnType.right);
        menu.m_unlockEffect = Effect("UnlockEffect");
    }

    /// <summary>
    /// Makes a page button under the menu root whose Btn_SwitchLR has the given direction and uses
    /// the scroll view both as its spring panel object and as the moved transform.
    /// </summary>
    static GameObject Arrow(string name, UI_TixingPanel menu, Btn_SwitchLR.BtnType type)
    {
        GameObject arrow = Button(name, menu.m_UIroot);
        Btn_SwitchLR page = arrow.AddComponent<Btn_SwitchLR>();
        page.m_type = type;
        page.m_springpanel = menu.m_ScrollView;
        page.m_Panel = menu.m_ScrollView.transform;
        return arrow;
    }
}
