/*
 * Runs the pause window. It shows and hides the window with animator triggers, stops
 * UI_GamePanel's countdown while open, and binds two sliders to music and sound-effect volume.
 * Volumes are read from PlayerPrefs on Start, and each frame Update sends both slider values to
 * GameSounds, PlayerPrefs and the five-block meters. VolumeButton reaches the private handlers by
 * SendMessage, so those method names must stay as they are.
 */
using UnityEngine;

public class UI_pause : MonoBehaviour
{
    public static UI_pause Instance;
    void Awake()
    {
        Instance = this;
    }
    public GameObject UIroot;
    public bool m_IsShow { get; set; }
    void Start()
    {
        _ini();
    }
    public GameObject m_GoonBtn;
    void _ini()
    {
        CheckInGame();

        m_BGM_volume = PlayerPrefs.GetFloat("m_BGM_Volum", 1f);
        m_Clip_volume = PlayerPrefs.GetFloat("m_Clip_Volum", 1f);

        m_BGM_Slider.value = m_BGM_volume;
        BGMCtrl(m_BGM_Slider.value);

        m_Clip_Slider.value = m_Clip_volume;
        VolumeCtrl(m_Clip_Slider.value);
    }

    /// <summary>
    /// Showing turns the root on at once, cancels any pending hide and selects the continue button
    /// after 0.1 s. Hiding clears m_IsShow and starts the "up" animation, and setFalse turns the
    /// root off 1 s later.
    /// </summary>
    public void SetShow(bool act)
    {
        if (act)
        {
            UIroot.SetActive(true);
            m_IsShow = true;
            CancelInvoke("setFalse");
            Invoke("setDef", 0.1f);
            if (m_animator)
                m_animator.SetTrigger("down");
            if (UI_GamePanel.Instance)
                UI_GamePanel.Instance.m_CanCounting = false;
        }
        else
        {
            m_IsShow = false;
            // In gameplay the selection moves to the first question item, so that list must not be
            // empty. Outside gameplay the type or stage screen is shown again if it was open.
            if (UI_GamePanel.Instance)
                UICamera.selectedObject = UI_GamePanel.Instance.m_QuestionItemList[0].gameObject;
            else
            {
                if (UI_TixingPanel.Instance&&UI_TixingPanel.Instance.m_IsShow)
                    UI_TixingPanel.Instance.SetShow(true);
                if (UI_stageselect.Instance&&UI_stageselect.Instance.m_IsShow)
                    UI_stageselect.Instance.SetShow(true);
            }
            if (UI_GamePanel.Instance)
                UI_GamePanel.Instance.m_CanCounting = true;//控制isl倒计时
            if (m_animator)
            {
                m_animator.SetTrigger("up");
                Invoke("setFalse", 1f);
            }
        }
    }
    void setFalse()
    {
        CancelInvoke("setFalse");
        UIroot.SetActive(false);
    }
    /// <summary>
    /// Reached by SendMessage; puts back the selection that was current before the pause opened.
    /// </summary>
    void Close()
    {
        SetShow(false);
        UICamera.selectedObject = Hero.Myhero.m_lastBtn;
    }
    private void CheckInGame()
    {
        if (Application.loadedLevelName.Equals("GamePlay"))
        {
            Hero.Myhero.m_isIngame = true;
        }
        else
        {
            Hero.Myhero.m_isIngame = false;
        }
    }
    private float m_BGM_volume;
    private float m_Clip_volume;
    public UISlider m_BGM_Slider;
    public UISlider m_Clip_Slider;
    public GameObject[] m_BGM_Block;
    public GameObject[] m_Clip_Block;
    /// <summary>
    /// Turns on the first round(vol*5) blocks, so 0.5 gives 2 (halves round to even) and 1 gives 5;
    /// a full slider needs at least five blocks.
    /// </summary>
    private void BGMCtrl(float vol)
    {
        foreach (GameObject objBlock in m_BGM_Block)
        {
            objBlock.SetActive(false);
        }
        GameSounds.Instance.SetBGMVol(vol);
        PlayerPrefs.SetFloat("m_BGM_Volum", vol);
        for (int i = 0; i < Mathf.Round(vol * 5f); i++)
        {
            m_BGM_Block[i].SetActive(true);
        }
    }
    /// <summary>
    /// Setting the slider to 1 stops the next Update from undoing this through BGMCtrl.
    /// </summary>
    void BGM_ON()
    {
        foreach (GameObject objBlock in m_BGM_Block)
        {
            objBlock.SetActive(true);
        }
        GameSounds.Instance.SetBGMVol(1f);
        PlayerPrefs.SetFloat("m_BGM_Volum", 1f);
        m_BGM_Slider.value = 1f;
    }
    void BGM_OFF()
    {
        foreach (GameObject objBlock in m_BGM_Block)
        {
            objBlock.SetActive(false);
        }
        GameSounds.Instance.SetBGMVol(0f);
        PlayerPrefs.SetFloat("m_BGM_Volum", 0f);
        m_BGM_Slider.value = 0f;
    }

    /// <summary>
    /// Uses the same block logic as BGMCtrl, but the volume is assigned to GameSounds.m_Clip_Volume
    /// directly.
    /// </summary>
    private void VolumeCtrl(float vol)
    {
        foreach (GameObject objBlock in m_Clip_Block)
        {
            objBlock.SetActive(false);
        }
        m_Clip_volume = vol;
        GameSounds.Instance.m_Clip_Volume = vol;
        PlayerPrefs.SetFloat("m_Clip_Volum", vol);
        for (int i = 0; i < Mathf.Round(vol * 5f); i++)
        {
            m_Clip_Block[i].SetActive(true);
        }
    }
    void Volume_ON()
    {
        foreach (GameObject objBlock in m_Clip_Block)
        {
            objBlock.SetActive(true);
        }
        m_Clip_volume = 1f;
        GameSounds.Instance.m_Clip_Volume = 1f;
        PlayerPrefs.SetFloat("m_Clip_Volum",1f);
        m_Clip_Slider.value = 1f;
    }
    /// <summary>
    /// m_ShowStage is reset before the scene switches to GameMain.
    /// </summary>
    void ReturnMain()
    {
        Hero.Myhero.m_ShowStage = 0;
        UISwitchScene.Instance.ScaleDown("GameMain");
    }

    void Volume_OFF()
    {
        foreach (GameObject objBlock in m_Clip_Block)
        {
            objBlock.SetActive(false);
        }
        m_Clip_volume = 0f;
        GameSounds.Instance.m_Clip_Volume = 0f;
        PlayerPrefs.SetFloat("m_Clip_Volum", 0f);
        m_Clip_Slider.value = 0f;
    }
    void OpenTip()
    {
        if (UI_TipsOK.Instance)
            UI_TipsOK.Instance.SetShow(true);
    }
    /// <summary>
    /// Writing both volumes every frame keeps sound, saved prefs and meters in step, however the
    /// sliders are moved.
    /// </summary>
    void Update()
    {
        BGMCtrl(m_BGM_Slider.value);
        VolumeCtrl(m_Clip_Slider.value);
    }
    void OnDisable()
    {
    }
    /// <summary>
    /// Gives the selection to the continue button once the window is shown.
    /// </summary>
    private void setDef()
    {
        UICamera.selectedObject = m_GoonBtn;
    }
    public UnityEngine.Animator m_animator;
}
