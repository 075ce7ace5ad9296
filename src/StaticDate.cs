/*
 * Holds shared game constants and two static flags that GameControl and other code read directly.
 */
using UnityEngine;

public class StaticDate
{
    public const int m_MaxQuestionType = 4;
    /// <summary>
    /// GameControl treats this as the SP cap at which regeneration stops.
    /// </summary>
    public const int m_DefaultSP = 100;
    public const int m_DefaultItem = 10;
    /// <summary>
    /// The cooldown countdown restarts here, measured in one-second timer ticks.
    /// </summary>
    public const int m_MaxSPCD = 300;
    public const int m_MaxStage_0 = 10;
    public const int m_MaxStage_1 = 10;
    public const int m_MaxStage_2 = 10;
    public const int m_MaxStage_3 = 10;
    public const int m_MaxStage_4 = 10;
    public const int m_MaxStage_5 = 10;
    public const int m_MaxStage_6 = 10;
    public const int m_MaxStage_7 = 10;
    public const int m_MaxStage_8 = 10;
    public const int m_MaxStage_9 = 10;
    /// <summary>
    /// This is the threshold in seconds that ResumeSP compares elapsed time against.
    /// </summary>
    public const float m_PerSecond = 300;
    public enum m_TixingType{Enjoy=0,Encyclopedia,Music,History,Games,Sports}
    public const string m_VersionID = "1.0.6";

    /// <summary>
    /// GameControl.Start resets this to true.
    /// </summary>
    public static bool m_Canpress_bratelix = true;
    public static bool m_CanMove_bratelix = true;
}
