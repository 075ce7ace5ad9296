// The host program's Login scene, built in code.
using UnityEngine;

static partial class Program
{
    /// <summary>
    /// Builds the Login scene: UILoginControl on the root with its logo, login button, light, start
    /// and loading labels, then the UI_Error window.
    /// </summary>
    static void Login()
    {
        GameObject root = Common(Obj("UI Root"));
        UILoginControl login = root.AddComponent<UILoginControl>();
        login.m_ShowLogo = true;
        login.m_logo = Sprite("Logo", root, "logo");
        login.m_LoginGO = Button("Login", root);
        login.m_LoginGO.AddComponent<Btn_PressLogin>();
        login.m_LoginLight = Sprite("Light", login.m_LoginGO, "light").gameObject;
        login.m_lableFlash = Label("PressToStart", root, "lbl_login_start").gameObject;
        login.m_loading = Label("Loading", root, "lbl_loading").gameObject;

        UI_Error error = Obj("UI_Error", root).AddComponent<UI_Error>();
        error.m_UIroot = Obj("ErrorWindow", error.gameObject, false);
        error.m_lable = Label("ErrorMessage", error.m_UIroot);
        error.m_CloseBtn = Button("ErrorClose", error.m_UIroot);
        // The close button's own Btn_Error supplies the bound quiteGame handler.
        Bind(error.m_CloseBtn, error.m_CloseBtn.AddComponent<Btn_Error>().quiteGame);
    }
}
