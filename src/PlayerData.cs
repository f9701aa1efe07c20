/*
 * Holds player progress. PlayerData keeps its counters in ObscuredInt fields from the anti-cheat
 * library, and PlayerSaveData is a plain-int mirror that SetData fills from it. The flags use the
 * 0/1 codes noted beside each field.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class PlayerData  {
    public string PlayerName;
    public string PetName;
    public ObscuredInt FirstStatus = 0;//0尚未執行遊戲/1已執行遊戲
    public ObscuredInt Chapter=0;//目前第幾章
    public ObscuredInt StoryIndex = 0;//目前第幾項文章
    public ObscuredInt Level = 0;//等級
    public ObscuredInt XP = 0;//經驗值    
    public ObscuredInt Item = 0;//道具
    public ObscuredInt IsAllEnd = 0;//0未通關/1通關
    public ObscuredInt IsRemoveAds = 0;//0去廣告/1不去廣告
    public ObscuredInt IsUnLockAuto = 0;//0自動戒功/1強制手動
}

public class PlayerSaveData
{
    public string PlayerName=string.Empty;
    public string PetName = string.Empty;
    public int Level;
    public int FirstStatus;//0尚未執行遊戲/1已執行遊戲
    public int Chapter;//目前第幾章
    public int StoryIndex;//目前第幾項文章
    public int XP;//經驗值
    public int Item;//道具
    public int IsAllEnd;//0未通關/1通關
    public int IsRemoveAds;//0去廣告/1不去廣告
    public int IsUnLockAuto;//0自動戒功/1強制手動

    /// <summary>
    /// Each ObscuredInt converts implicitly to int on assignment, so this captures the current
    /// values. Any field added to PlayerData must also be added here, or it is left out of the
    /// copy.
    /// </summary>
    public void SetData(PlayerData _Data) {
        this.PlayerName = _Data.PlayerName;
        this.PetName = _Data.PetName;
        this.FirstStatus = _Data.FirstStatus;
        this.Chapter = _Data.Chapter;
        this.Level = _Data.Level;
        this.StoryIndex = _Data.StoryIndex;
        this.XP = _Data.XP;
        this.Item = _Data.Item;
        this.IsAllEnd = _Data.IsAllEnd;
        this.IsRemoveAds = _Data.IsRemoveAds;
        this.IsUnLockAuto = _Data.IsUnLockAuto;
    }
}
