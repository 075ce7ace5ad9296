/*
 * Regenerates the hero's SP in two ways and raises UI callbacks from the frame loop. A ResumeSP
 * poll every 5 seconds adds one SP when enough time has passed since the stored online time. A
 * one-second System.Timers.Timer also counts m_SPCD down and adds SP each time the count wraps.
 * Both paths lock Hero.Myhero, and CheckSP keeps the timer running only while SP is below the cap.
 * Awake publishes the component as Instance.
 */
using UnityEngine;
using System.IO;

public class GameControl : MonoBehaviour
{
    public static GameControl Instance;

    public delegate void RefreshSP();

    public RefreshSP RefreshSPHandle;

    public System.Timers.Timer m_spCDtimer = new System.Timers.Timer(1000);

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        StaticDate.m_Canpress_bratelix = true;
        // ResumeSP measures elapsed time from this stamp, so the first poll counts from startup.
        Hero.Myhero.m_OnLineTime = System.DateTime.Now.ToFileTimeUtc();
        m_spCDtimer.Elapsed += new System.Timers.ElapsedEventHandler(m_spCDtimer_Elapsed);
        m_spCDtimer.AutoReset = true;
        // The first poll runs immediately, then every 5 seconds.
        InvokeRepeating("ResumeSP", 0, 5f);
        CheckSP();
    }

    void ResumeSP()
    {
        long m_currenttime = System.DateTime.Now.ToFileTimeUtc();
        lock (Hero.Myhero)
        {
            // File-time ticks are 100 ns, so dividing by 10,000,000 gives seconds: a gap of
            // 3,010,000,000 ticks is 301 s, which exceeds 300 and adds one SP.
            if ((m_currenttime - Hero.Myhero.m_OnLineTime) / 10000000.0f > StaticDate.m_PerSecond && Hero.Myhero.m_SP < StaticDate.m_DefaultSP)
            {
                Hero.Myhero.m_SP += 1;
                // Restamping here means each further SP point needs another full interval.
                Hero.Myhero.m_OnLineTime = m_currenttime;
            }
        }
    }

    void OnDestroy()
    {
        // This removal works with a fresh delegate because delegates compare equal by target and
        // method.
        m_spCDtimer.Elapsed -= new System.Timers.ElapsedEventHandler(m_spCDtimer_Elapsed);
        m_spCDtimer.Dispose();
    }

    void Update()
    {
        // Listeners run on every 30th frame only.
        if (Time.frameCount % 30 == 0 && RefreshSPHandle != null)
        {
            RefreshSPHandle();
        }

        #region Check delete date
        if (Input.GetKey(KeyCode.Delete))
        {
            string path = Application.persistentDataPath;
            File.Delete(path + "/HeroStatus.csv");
        }
        #endregion

        if (BtnSelectedHanded != null)
        {
            BtnSelectedHanded();
        }
    }

    public delegate void BtnSelected();
    public BtnSelected BtnSelectedHanded;
    /// <summary>
    /// Call this after SP changes so the timer state follows SP.
    /// </summary>
    public void CheckSP()
    {
        if (Hero.Myhero.m_SP < StaticDate.m_DefaultSP)
        {
            if (!m_spCDtimer.Enabled)
            {
                m_spCDtimer.Enabled = true;
            }
        }
        else
        {
            if (m_spCDtimer.Enabled)
            {
                m_spCDtimer.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Raised every second on a thread-pool thread: counts m_SPCD down to zero, then restarts it at
    /// m_MaxSPCD and grants one SP, stopping once SP reaches the cap. It holds the same lock as
    /// ResumeSP, so the two never change SP at once.
    /// </summary>
    void m_spCDtimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
        lock (Hero.Myhero)
        {
            if (Hero.Myhero.m_SPCD > 0)
            {
                Hero.Myhero.m_SPCD -= 1;
            }
            else
            {
                // After the count reaches zero, the next tick restarts it and grants SP, so a full
                // cycle from 300 takes 301 ticks.
                Hero.Myhero.m_SPCD = StaticDate.m_MaxSPCD;
                Hero.Myhero.m_SP += 1;
                if (Hero.Myhero.m_SP >= StaticDate.m_DefaultSP)
                {
                    CheckSP();
                }
            }
        }
    }

    /// <summary>
    /// Formats seconds as zero-padded MM:SS, for example 125 gives "02:05". Minutes above 99 keep
    /// all their digits, and any negative input gives "00:00".
    /// </summary>
    public string SetSPCDData(int m_spcd)
    {
        string m_Cd = string.Empty;
        string m_MinCd = "00";
        string m_SecCd = "00";
        if (m_spcd / 60 >= 10)
        {
            m_MinCd = (m_spcd / 60).ToString();
        }
        else if (m_spcd / 60 > 0 && m_spcd / 60 < 10)
        {
            m_MinCd = "0" + (m_spcd / 60).ToString();
        }
        else
        {
            m_MinCd = "00";
        }
        if (m_spcd % 60 >= 10)
        {
            m_SecCd = (m_spcd % 60).ToString();
        }
        else if (m_spcd % 60 > 0 && m_spcd % 60 < 10)
        {
            m_SecCd = "0" + (m_spcd % 60).ToString();
        }
        m_Cd = m_MinCd + ":" + m_SecCd;
        return m_Cd;
    }
}
