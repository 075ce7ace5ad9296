using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The shipped tables, each read through its own config class.</summary>
public class DataTests
{
    static void TenQuestionsAStage(IEnumerable<(int id, string[] answers)> items)
    {
        var list = items.ToList();
        for (int stage = 0; stage < 10; stage++)
        {
            var band = list.Where(q => q.id >= (stage + 1) * 1000 && q.id < (stage + 2) * 1000).ToList();
            Assert.Equal(10, band.Count);
            Assert.All(band, q => Assert.Equal(4, q.answers.Where(a => !string.IsNullOrEmpty(a)).Distinct().Count()));
        }
    }

    [Fact]
    public void EveryQuestionTableGivesTenQuestionsForEachStage()
    {
        TenQuestionsAStage(EnjoyConfig.Instance.EnjoyConfigList.Values.Select(q => (q.m_ID, new[] { q.m_Correct, q.m_Wrong1, q.m_Wrong2, q.m_Wrong3 })));
        TenQuestionsAStage(EncyclopediaConfig.Instance.EncyclopediaConfigList.Values.Select(q => (q.m_ID, new[] { q.m_Correct, q.m_Wrong1, q.m_Wrong2, q.m_Wrong3 })));
        TenQuestionsAStage(MusicConfig.Instance.MusicConfigList.Values.Select(q => (q.m_ID, new[] { q.m_Correct, q.m_Wrong1, q.m_Wrong2, q.m_Wrong3 })));
        TenQuestionsAStage(HistoryConfig.Instance.HistoryConfigList.Values.Select(q => (q.m_ID, new[] { q.m_Correct, q.m_Wrong1, q.m_Wrong2, q.m_Wrong3 })));
    }

    [Fact]
    public void VoiceLinesHaveClipsAndStringsFallBackToUnknown()
    {
        HumenSoundsConfig voices = HumenSoundsConfig.Instance;
        var lists = new[] { ("21", voices.m_2_1_List), ("22", voices.m_2_2_List), ("31", voices.m_3_1_List), ("32", voices.m_3_2_List) };
        SoundReady.Instance.LoadSounds();
        foreach (var (kind, ids) in lists)
        {
            Assert.NotEmpty(ids);
            Assert.All(ids, id => Assert.Contains(SoundReady.m_BtnSoundClips, c => c.name == "SE_" + kind + id));
        }
        Assert.Equal("Question {0}", StringsConfig.Instance.GetString("lbl_questionshu"));
        Assert.Contains("\n", StringsConfig.Instance.GetString("lbl_about"));
        Assert.Equal("UNKNOWN", StringsConfig.Instance.GetString("lbl_no_such_key"));
    }
}
