/*
 * Keeps the player's progress in one lazily created instance and saves it to HeroStatus.csv under
 * the persistent data path as one comma-separated line, with each field DES-encrypted on its own.
 * Creating the instance runs Load. Load reads the file, or writes a default save through CreateNew
 * when the file is missing or empty, checks the version field and decodes the fields into public
 * members and two per-chapter star tables. After a stage, CalculateBeforeSave takes a snapshot of
 * the old stars and updates the current stage's record. save then works out the stage unlocks
 * again, may unlock a new type and rewrites the file.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class Hero
{
    private static Hero mInstance;
    public Hero()
    {
        // The tables have to exist before Load runs, because SetValue adds the decoded chapters
        // into them.
        m_StarNumList = new Dictionary<int, Dictionary<int, stageitemdata>>();
        m_libaoList = new Dictionary<string, List<int>>();
        _lastStarNumList = new Dictionary<int, Dictionary<int, stageitemdata>>();
        Load();
        m_haveConnected = false;
    }
    /// <summary>
    /// The first access builds the instance, so it reads or creates the save file.
    /// </summary>
    public static Hero Myhero
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new Hero();
            }

            return mInstance;
        }
    }
    /// <summary>
    /// Its DESEncrypt value is the save's first field. A file whose first field does not match is
    /// deleted and recreated, so changing this string resets every player.
    /// </summary>
    public string m_Version = "Version_1.33";

    /// <summary>
    /// Each char is a digit naming an unlocked type, in the order they were unlocked; a new save
    /// holds only "0". _isUnLock searches these digits and UnLock appends to them.
    /// </summary>
    public char[] m_TixingUnlockLV;
    /// <summary>
    /// Per chapter, that chapter's star total divided by 3, worked out again in save; only the
    /// first four entries are written to the file.
    /// </summary>
    public int[] m_StageUnlockLV = new int[StaticDate.m_MaxQuestionType];
    public StaticDate.m_TixingType m_TixingToStart;
    public int m_CurrentStage;
    public int m_Guanqia = 0;
    /// <summary>
    /// Stamina. BuyItem caps it at 200, GetSP adds time-based regeneration and a new save starts it
    /// at 100.
    /// </summary>
    public int m_SP;
    public int m_SPCD = 0;
    /// <summary>
    /// Capped at 999 by BuyItem; a new save starts it at 1.
    /// </summary>
    public int m_itemNum;
    public bool m_GettedSP
    {
        get;
        set;
    }
    /// <summary>
    /// Both stamps are Windows file-time ticks in UTC, which GetSP turns back with FromFileTimeUtc;
    /// save writes the current time into the offline slot.
    /// </summary>
    public long m_OnLineTime = 0;
    public long m_OffLineTime = 0;
    public float m_GameTime
    {
        get;
        set;
    }
    /// <summary>
    /// Maps chapter index to stage index to record; Load fills four chapters of ten stages each.
    /// </summary>
    public Dictionary<int, Dictionary<int, stageitemdata>> m_StarNumList;
    public Dictionary<string, List<int>> m_libaoList;
    public int m_ShowStage = 0;
    public int m_UsedHelp = 0;
    public int m_HaveReminded = 0;
    public int m_roleID = 0;


    public int m_isSceneIN;
    public bool m_isIngame;
    public bool m_isFirstUnlockStage = false;
    /// <summary>
    /// Overwrites the save with a single line. Load is called afterwards only while m_Loaded is
    /// false, so a default save written before any successful load is read straight back into the
    /// fields.
    /// </summary>
    private void WriteFile(string status)
    {
        string path = Application.persistentDataPath;
        StreamWriter sw = File.CreateText(path + "/" + "HeroStatus" + ".csv");
        sw.WriteLine(status);
        sw.Close();
        if (!m_Loaded)
        {
            Load();
        }
    }
    /// <summary>
    /// Creates a default save when missing or empty. Duplicate lines are dropped on reading and
    /// only the first line is returned.
    /// </summary>
    private string ReadFile()
    {
        string str;
        string path = Application.persistentDataPath;
        if (!File.Exists(path + "/" + "HeroStatus" + ".csv") || new FileInfo(path + "/" + "HeroStatus" + ".csv").Length == 0)
        {
            Debug.Log("Didn't exist HeroStatus.csv");
            CreateNew();
        }
        List<string> CrowsLoad = new List<string>();
        StreamReader sr = new StreamReader(path + "/" + "HeroStatus" + ".csv", System.Text.Encoding.Default);
        string rowStr;
        while ((rowStr = sr.ReadLine()) != null)
        {
            if (!CrowsLoad.Contains(rowStr))
                CrowsLoad.Add(rowStr);
        }
        str = CrowsLoad[0];
        sr.Close();
        return str;
    }
    private bool m_Loaded;
    /// <summary>
    /// Save layout is comma-separated fields in fixed order: version, unlocked types, stage
    /// unlocks, type, stage, Guanqia, SP, SPCD, items, online time, offline time, then four chapter
    /// records and three counters.
    /// </summary>
    public void Load()
    {
        // Each ReadFile call reads the file again from disk.
        if (!string.IsNullOrEmpty(ReadFile()))
        {
            string[] m = ReadFile().Split(',');
            // The first field must equal the encrypted m_Version and nothing may have been loaded
            // yet; in any other case the else branch runs.
            if (m[0] == EncryptHelp.Instance.DESEncrypt(m_Version)&&!m_Loaded)
            {
                m_Loaded = true;
                string m_V = EncryptHelp.Instance.DESDecrypt(m[1]);
                m_TixingUnlockLV = m_V.ToCharArray();
                string m_S = EncryptHelp.Instance.DESDecrypt(m[2]);
                // Parts are read by position. A part that cannot be parsed leaves 0, because
                // TryParse sets its out value to 0 when it fails.
                string[] m_stageUnlocks = m_S.Split('|');
                for (int i = 0; i < m_StageUnlockLV.Length; i++)
                {
                    int.TryParse(m_stageUnlocks[i], out m_StageUnlockLV[i]);
                }
                int i1;
                int.TryParse(EncryptHelp.Instance.DESDecrypt(m[3]), out i1);
                // The stored integer is cast straight to the enum, so it follows the enum's
                // numbering; the same value is used elsewhere as the chapter key in m_StarNumList.
                m_TixingToStart = (StaticDate.m_TixingType)i1;
                int.TryParse(EncryptHelp.Instance.DESDecrypt(m[4]), out m_CurrentStage);
                int.TryParse(EncryptHelp.Instance.DESDecrypt(m[5]), out m_Guanqia);
                int.TryParse(EncryptHelp.Instance.DESDecrypt(m[6]), out m_SP);
                int.TryParse(EncryptHelp.Instance.DESDecrypt(m[7]), out m_SPCD);
                int.TryParse(EncryptHelp.Instance.DESDecrypt(m[8]), out m_itemNum);
                Dictionary<int, string[]> m_chapters = new Dictionary<int, string[]>();
                long.TryParse(EncryptHelp.Instance.DESDecrypt(m[9]), out m_OnLineTime);
                long.TryParse(EncryptHelp.Instance.DESDecrypt(m[10]), out m_OffLineTime);
                // Each chapter field joins star, correct and max triples for its ten stages with
                // '|' and ends with a trailing '|'.
                string[] ms1 = EncryptHelp.Instance.DESDecrypt(m[11]).Split('|');
                string[] ms2 = EncryptHelp.Instance.DESDecrypt(m[12]).Split('|');
                string[] ms3 = EncryptHelp.Instance.DESDecrypt(m[13]).Split('|');
                string[] ms4 = EncryptHelp.Instance.DESDecrypt(m[14]).Split('|');
                m_chapters.Add(0, ms1);
                m_chapters.Add(1, ms2);
                m_chapters.Add(2, ms3);
                m_chapters.Add(3, ms4);
                SetValue(m_chapters);
                int.TryParse(EncryptHelp.Instance.DESDecrypt(m[15]), out m_ShowStage);
                int.TryParse(EncryptHelp.Instance.DESDecrypt(m[16]), out m_UsedHelp);
                int.TryParse(EncryptHelp.Instance.DESDecrypt(m[17]), out m_HaveReminded);
            }
            else
            {
                // The file is replaced by a default save. WriteFile reloads only while m_Loaded is
                // false, so when data is already loaded the fields in memory stay as they are.
                string path = Application.persistentDataPath;
                File.Delete(path + "/" + "HeroStatus" + ".csv");
                CreateNew();
            }
            // Runs in both branches, so regeneration is applied whenever the file had content.
            GetSP();
        }
    }
    /// <summary>
    /// Adds one SP for each StaticDate.m_PerSecond seconds between the stored offline and online
    /// stamps, but only if the unrounded total stays within StaticDate.m_DefaultSP; otherwise it
    /// adds nothing. For example, a 1500 s gap with a divisor of 300 adds 5. Math.Round rounds
    /// halves to even. m_GameTime is reset to 0 in both cases.
    /// </summary>
    public void GetSP()
    {
        if (UILoginControl.Instance)
            UILoginControl.Instance.go();
        System.DateTime m_OfftimeDT = System.DateTime.FromFileTimeUtc(m_OffLineTime);
        System.DateTime m_OntimeDT = System.DateTime.FromFileTimeUtc(m_OnLineTime);

        //计算出离线的间隔
        // Duration makes the span positive whichever time is later.
        System.TimeSpan m_spanDT = m_OntimeDT.Subtract(m_OfftimeDT).Duration();

        double m_Time = m_spanDT.TotalSeconds;
        if (m_SP + (m_Time / StaticDate.m_PerSecond) <= StaticDate.m_DefaultSP)
            m_SP += Convert.ToInt32(System.Math.Round(m_Time / StaticDate.m_PerSecond, 0));
        m_GameTime = 0f;
    }
    /// <summary>
    /// Holds each stage's record as it was before the latest result; ini_lastStar refreshes its
    /// star counts.
    /// </summary>
    public Dictionary<int, Dictionary<int, stageitemdata>> _lastStarNumList;
    /// <summary>
    /// Chapter keys must run 0..Count-1. Stage j reads entries j*3, j*3+1 and j*3+2, so stage 2
    /// reads entries 6, 7 and 8. Each stage gets two separate objects, one in the live table and
    /// one in the snapshot table, so a change to one leaves the other alone. Add throws if a
    /// chapter key is already present.
    /// </summary>
    private void SetValue(Dictionary<int, string[]> dic)
    {
        for (int i = 0; i < dic.Count; i++)
        {
            Dictionary<int, stageitemdata> m_stages = new Dictionary<int, stageitemdata>();
            Dictionary<int, stageitemdata> m_lastStages = new Dictionary<int, stageitemdata>();
            for (int j = 0; j < 10; j++)
            {
                stageitemdata m_stage = new stageitemdata();
                stageitemdata m_lastStage = new stageitemdata();
                int.TryParse(dic[i][j * 3], out m_stage.starNum);
                int.TryParse(dic[i][j * 3 + 1], out m_stage.questionCorrectNum);
                int.TryParse(dic[i][j * 3 + 2], out m_stage.questionMaxNum);
                int.TryParse(dic[i][j * 3], out m_lastStage.starNum);
                int.TryParse(dic[i][j * 3 + 1], out m_lastStage.questionCorrectNum);
                int.TryParse(dic[i][j * 3 + 2], out m_lastStage.questionMaxNum);
                m_stages.Add(j, m_stage);
                m_lastStages.Add(j, m_lastStage);
            }
            m_StarNumList.Add(i, m_stages);
            _lastStarNumList.Add(i, m_lastStages);
        }
    }
    public bool m_isUnlockNew = false;//主界面引导箭头
    public bool m_isUnlockNewType = false;
    /// <summary>
    /// Builds the save line from the current state and writes it. For each chapter it joins the
    /// stage triples again and sets the unlock value to the star total divided by 3 using integer
    /// division, so 14 stars gives 4. When that value grew, it sets m_isFirstUnlockStage.
    /// </summary>
    public void save()
    {
        string f_csvOut;

        int m_chapterCount = m_StarNumList.Count;
        string[] m_save = new string[m_chapterCount];
        for (int a = 0; a < m_chapterCount; a++)
        {
            string m_chapter = "";//StarNum 分数缓存
            int m_starSum = 0;
            // The stage count is taken from chapter 0 and used for every chapter.
            for (int b = 0; b < m_StarNumList[0].Count; b++)
            {
                m_chapter += m_StarNumList[a][b].starNum + "|" + m_StarNumList[a][b].questionCorrectNum + "|" + m_StarNumList[a][b].questionMaxNum + "|";
                m_starSum += m_StarNumList[a][b].starNum;
            }
            m_save[a] = m_chapter;
            int _last = m_StageUnlockLV[a];
            m_StageUnlockLV[a] = m_starSum / 3;
            if (m_StageUnlockLV[a] > _last)
                m_isFirstUnlockStage = true;
            // 30 means all ten stages have three stars each. In that case, if the chapter matches
            // m_TixingToStart, the code checks whether the digit for the next type is already in
            // m_TixingUnlockLV.
            if (m_starSum == 30)
            {
                //首次完成第一章
                if (m_TixingToStart == StaticDate.m_TixingType.Enjoy && a == 0)
                {
                    // m_isUnlockNew ends true only if no char matches the wanted digit; an empty
                    // array leaves it as it was.
                    for (int y = 0; y < m_TixingUnlockLV.Length; y++)
                    {
                        // Digits are stored as chars, so subtracting '0' gives the type number.
                        if (m_TixingUnlockLV[y] - '0' == 0 + 1)
                        {
                            m_isUnlockNew = false;
                            break;
                        }
                        else
                            m_isUnlockNew = true;
                    }
                    // Only the first two chapters go on to call UnLock; the blocks for chapters 2
                    // and 3 only set the flag.
                    if (m_isUnlockNew)
                        UnLock(1);
                }
                //第一次完成第二章
                if (m_TixingToStart == StaticDate.m_TixingType.Encyclopedia && a == 1)
                {
                    for (int y = 0; y < m_TixingUnlockLV.Length; y++)
                    {
                        if (m_TixingUnlockLV[y] - '0' == 1 + 1)
                        {
                            m_isUnlockNew = false;
                            break;
                        }

                        else
                            m_isUnlockNew = true;
                    }
                    if (m_isUnlockNew)
                        UnLock(2);
                }
                //第一次完成第三章
                if (m_TixingToStart == StaticDate.m_TixingType.Music && a == 2)
                {
                    for (int y = 0; y < m_TixingUnlockLV.Length; y++)
                    {
                        if (m_TixingUnlockLV[y] - '0' == 2 + 1)
                        {
                            m_isUnlockNew = false;
                            break;
                        }
                        else
                            m_isUnlockNew = true;
                    }
                }
                //第一次完成第四章
                if (m_TixingToStart == StaticDate.m_TixingType.History && a == 3)
                {
                    for (int y = 0; y < m_TixingUnlockLV.Length; y++)
                    {
                        if (m_TixingUnlockLV[y] - '0' == 3 + 1)
                        {
                            m_isUnlockNew = false;
                            break;
                        }
                        else
                            m_isUnlockNew = true;
                    }
                }
            }
        }
        // The four values here match the four chapter fields written below.
        string m_S = m_StageUnlockLV[0] + "|" + m_StageUnlockLV[1] + "|" + m_StageUnlockLV[2] + "|" + m_StageUnlockLV[3];
        string m_L = "";
        foreach (char ch in m_TixingUnlockLV)
        {
            m_L += ch.ToString();
        }
        // The field order must match the indices Load reads; m_save needs at least four chapters.
        f_csvOut = EncryptHelp.Instance.DESEncrypt(m_Version) + "," + EncryptHelp.Instance.DESEncrypt(m_L) + "," + EncryptHelp.Instance.DESEncrypt(m_S) + "," + EncryptHelp.Instance.DESEncrypt((int)m_TixingToStart + "")
            + "," + EncryptHelp.Instance.DESEncrypt(m_CurrentStage + "") + "," + EncryptHelp.Instance.DESEncrypt(m_Guanqia + "")
            + "," + EncryptHelp.Instance.DESEncrypt(m_SP + "") + "," + EncryptHelp.Instance.DESEncrypt(m_SPCD + "") + "," + EncryptHelp.Instance.DESEncrypt(m_itemNum + "")
            + "," + EncryptHelp.Instance.DESEncrypt(m_OnLineTime + "") + "," + EncryptHelp.Instance.DESEncrypt(System.DateTime.Now.ToFileTimeUtc() + "")
            + "," + EncryptHelp.Instance.DESEncrypt(m_save[0]) + "," + EncryptHelp.Instance.DESEncrypt(m_save[1]) + "," + EncryptHelp.Instance.DESEncrypt(m_save[2]) + "," + EncryptHelp.Instance.DESEncrypt(m_save[3])
            + "," + EncryptHelp.Instance.DESEncrypt(m_ShowStage + "") + "," + EncryptHelp.Instance.DESEncrypt(m_UsedHelp + "") + "," + EncryptHelp.Instance.DESEncrypt(m_HaveReminded + "");
        WriteFile(f_csvOut);
    }
    /// <summary>
    /// Writes a default save. It holds type list "0", stage unlocks of all 0, type, stage and
    /// Guanqia 0, SP 100, SPCD 300, one item and zero time stamps. Each of the four chapters has
    /// stages with 0 stars, 0 correct and the StaticDate.m_MaxStage_n value in the max slot, and
    /// the last three counters are 0, 0 and 1.
    /// </summary>
    private void CreateNew()
    {
        string f_csvOut;
        f_csvOut =
            EncryptHelp.Instance.DESEncrypt(m_Version) + "," +
            EncryptHelp.Instance.DESEncrypt("0") + "," + EncryptHelp.Instance.DESEncrypt("0|0|0|0") + "," + EncryptHelp.Instance.DESEncrypt("0") + ","
            + EncryptHelp.Instance.DESEncrypt("0") + "," + EncryptHelp.Instance.DESEncrypt("0") + "," + EncryptHelp.Instance.DESEncrypt("100")
            + "," + EncryptHelp.Instance.DESEncrypt("300") + "," + EncryptHelp.Instance.DESEncrypt("1") + "," + EncryptHelp.Instance.DESEncrypt("0") + "," + EncryptHelp.Instance.DESEncrypt("0")
            + "," + EncryptHelp.Instance.DESEncrypt("0|0|" + StaticDate.m_MaxStage_0 + "|0|0|" + StaticDate.m_MaxStage_1 + "|0|0|" + StaticDate.m_MaxStage_2 + "|0|0|" + StaticDate.m_MaxStage_3 + "|0|0|" + StaticDate.m_MaxStage_4 + "|0|0|" + StaticDate.m_MaxStage_5 + "|0|0|" + StaticDate.m_MaxStage_6 + "|0|0|" + StaticDate.m_MaxStage_7 + "|0|0|" + StaticDate.m_MaxStage_8 + "|0|0|" + StaticDate.m_MaxStage_9 + "|")
            + "," + EncryptHelp.Instance.DESEncrypt("0|0|" + StaticDate.m_MaxStage_0 + "|0|0|" + StaticDate.m_MaxStage_1 + "|0|0|" + StaticDate.m_MaxStage_2 + "|0|0|" + StaticDate.m_MaxStage_3 + "|0|0|" + StaticDate.m_MaxStage_4 + "|0|0|" + StaticDate.m_MaxStage_5 + "|0|0|" + StaticDate.m_MaxStage_6 + "|0|0|" + StaticDate.m_MaxStage_7 + "|0|0|" + StaticDate.m_MaxStage_8 + "|0|0|" + StaticDate.m_MaxStage_9 + "|")
            + "," + EncryptHelp.Instance.DESEncrypt("0|0|" + StaticDate.m_MaxStage_0 + "|0|0|" + StaticDate.m_MaxStage_1 + "|0|0|" + StaticDate.m_MaxStage_2 + "|0|0|" + StaticDate.m_MaxStage_3 + "|0|0|" + StaticDate.m_MaxStage_4 + "|0|0|" + StaticDate.m_MaxStage_5 + "|0|0|" + StaticDate.m_MaxStage_6 + "|0|0|" + StaticDate.m_MaxStage_7 + "|0|0|" + StaticDate.m_MaxStage_8 + "|0|0|" + StaticDate.m_MaxStage_9 + "|")
            + "," + EncryptHelp.Instance.DESEncrypt("0|0|" + StaticDate.m_MaxStage_0 + "|0|0|" + StaticDate.m_MaxStage_1 + "|0|0|" + StaticDate.m_MaxStage_2 + "|0|0|" + StaticDate.m_MaxStage_3 + "|0|0|" + StaticDate.m_MaxStage_4 + "|0|0|" + StaticDate.m_MaxStage_5 + "|0|0|" + StaticDate.m_MaxStage_6 + "|0|0|" + StaticDate.m_MaxStage_7 + "|0|0|" + StaticDate.m_MaxStage_8 + "|0|0|" + StaticDate.m_MaxStage_9 + "|")
            + "," + EncryptHelp.Instance.DESEncrypt("0") + "," + EncryptHelp.Instance.DESEncrypt("0") + "," + EncryptHelp.Instance.DESEncrypt("1");
        // WriteFile runs Load when nothing has been loaded yet.
        WriteFile(f_csvOut);
    }
    /// <summary>
    /// IDs 100–102 add 1, 10 or 25 items, and IDs 200–202 add 1, 10 or 25 SP. Any other ID changes
    /// nothing but still applies the caps and the refresh. The changes go to the shared Myhero
    /// instance.
    /// </summary>
    public void BuyItem(int m_itemID)
    {
        switch (m_itemID)
        {
            case 100:
                Myhero.m_itemNum += 1;
                break;
            case 101:
                Myhero.m_itemNum += 10;
                break;
            case 102:
                Myhero.m_itemNum += 25;
                break;
            case 200:
                Myhero.m_SP += 1;
                break;
            case 201:
                Myhero.m_SP += 10;
                break;
            case 202:
                Myhero.m_SP += 25;
                break;
        }
        // The caps apply after every purchase; for example, 195 SP plus 25 becomes 200.
        if (Myhero.m_SP > 200)
            Myhero.m_SP = 200;
        if (Myhero.m_itemNum > 999)
            Myhero.m_itemNum = 999;

        if (GameControl.Instance && GameControl.Instance.RefreshSPHandle != null)
        {
            GameControl.Instance.RefreshSPHandle();
        }
        if (UI_Tilitips.Instance)
            UI_Tilitips.Instance.SetShow(false,true);
    }
    /// <summary>
    /// Records a result of m_CurrentCorrectNum right answers for the current type and stage and
    /// keeps the best values. The correct count is replaced only if it is not lower than the stored
    /// one and not above the question maximum; stars are replaced only if not lower. For example, 9
    /// of 10 gives a rate of 0.9 and 2 stars, which replaces a stored 1. save writes the table to
    /// disk.
    /// </summary>
    public void CalculateBeforeSave(int m_CurrentCorrectNum)
    {
        // Taken first so the snapshot holds the stars from before this result.
        ini_lastStar();
        m_StarNumList[(int)m_TixingToStart][m_CurrentStage].questionMaxNum = GetQuestionMaxNum(m_CurrentStage);
        if (m_CurrentCorrectNum >= m_StarNumList[(int)m_TixingToStart][m_CurrentStage].questionCorrectNum && m_CurrentCorrectNum <= GetQuestionMaxNum(m_CurrentStage))
        {
            m_StarNumList[(int)m_TixingToStart][m_CurrentStage].questionCorrectNum = m_CurrentCorrectNum;
        }
        if (GetStarNum((float)m_CurrentCorrectNum / (float)GetQuestionMaxNum(m_CurrentStage)) >= m_StarNumList[(int)m_TixingToStart][m_CurrentStage].starNum)
        {
            m_StarNumList[(int)m_TixingToStart][m_CurrentStage].starNum = GetStarNum((float)m_CurrentCorrectNum / (float)GetQuestionMaxNum(m_CurrentStage));
        }
    }
    /// <summary>
    /// Below 0.6 gives 0 stars, 0.6 up to 0.8 gives 1, 0.8 up to 1 gives 2 and exactly 1 gives 3; a
    /// rate above 1 gives 0. For example, 7/10 = 0.7 gives 1.
    /// </summary>
    public int GetStarNum(float m_rate)
    {
        int m_starNum = 0;
        if (m_rate >= 0.6f && m_rate < 0.8f)
        {
            m_starNum = 1;
        }
        else if (m_rate >= 0.8f && m_rate < 1f)
        {
            m_starNum = 2;
        }
        else if (m_rate == 1f)
        {
            m_starNum = 3;
        }
        else
        {
            m_starNum = 0;
        }
        return m_starNum;
    }
    /// <summary>
    /// Every branch returns 10, so the result is 10 for any stage.
    /// </summary>
    public int GetQuestionMaxNum(int m_CurStage)
    {
        int m_QuestionNum = 0;
        if (m_CurStage == 2)
        {
            m_QuestionNum = 10;
        }
        else if (m_CurStage == 1)
        {
            m_QuestionNum = 10;
        }
        else
        {
            m_QuestionNum = 10;
        }
        return m_QuestionNum;

    }
    /// <summary>
    /// True if any digit char equals index; index 0 matches the "0" in a new save.
    /// </summary>
    public bool _isUnLock(int index)
    {
        for (int i = 0; i < m_TixingUnlockLV.Length; i++)
        {
            if (m_TixingUnlockLV[i] - '0' == index)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Copies the array into one that is one slot longer, appends the digit for m_index and swaps
    /// the new array in. Convert.ToChar(m_index + '0') gives a digit only for 0..9, and repeats are
    /// not checked, so save checks first. Afterwards it notifies PhotonGame and UI_TixingPanel if
    /// they exist.
    /// </summary>
    public void UnLock(int m_index)
    {
        int _len = m_TixingUnlockLV.Length;
        char[] buf = new char[_len + 1];
        for (int i = 0; i < _len;i++ )
        {
            buf[i] = m_TixingUnlockLV[i];
        }
        buf[_len] =  Convert.ToChar(m_index + '0');
        m_TixingUnlockLV = buf;

        if (PhotonGame.Instance)
            PhotonGame.Instance.Update_TongjiRenshu(m_index, 1000, 1);
        if (UI_TixingPanel.Instance)
            UI_TixingPanel.Instance.UnlockTixing(m_index);

    }
    /// <summary>
    /// Copies star counts for stages 0..m_CurrentStage of the current type; later stages keep their
    /// older snapshot.
    /// </summary>
    public void ini_lastStar()
    {
        for (int i = 0; i <= m_CurrentStage;i++ )
        {
            int lastStar = m_StarNumList[(int)m_TixingToStart][i].starNum;
            _lastStarNumList[(int)m_TixingToStart][i].starNum = lastStar;
        }
    }
    public int m_SelectedStage;
    /// <summary>
    /// The UI selection to restore; the pause and type screens read it back in setDef.
    /// </summary>
    public GameObject m_lastBtn;
    public bool m_isReturn;
    public int m_TiXingToUnlock;
    public bool m_haveConnected;
}
