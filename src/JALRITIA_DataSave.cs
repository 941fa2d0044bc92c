/*
 * Keeps the player's gold balance in PlayerPrefs under the key from DataSaveName.GoldName, with
 * add, pay, set and read operations that each write the new value back immediately. PayGold shows
 * a pop-up through CN_Manager when the balance is too low, and UpdateHUD copies the current
 * balance into a UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class JALRITIA_DataSave
{
    public static int[] CoinsType = { 100, 200, 500, 700, 0 };
    private static string TAG = "JALRITIA_DataSave ";

    /// <summary>
    /// 添加金币
    /// </summary>
    public static int AddGold(int num)
    {
        //判断是否有此参数
        if(!PlayerPrefs.HasKey(DataSaveName.GoldName))
        {
            PlayerPrefs.SetInt(DataSaveName.GoldName, 0);
        }

        // A negative amount only logs a warning and is still added, so it lowers the balance; for
        // example, 100 plus -30 stores 70.
        if(num<0)
        {
            Debug.LogWarning(TAG + string.Empty);
        }
        //添加金币
        PlayerPrefs.SetInt(DataSaveName.GoldName, PlayerPrefs.GetInt(DataSaveName.GoldName) + num);
        //返回金币值
        return PlayerPrefs.GetInt(DataSaveName.GoldName);
    }
    /// <summary>
    /// 消耗金币
    /// </summary>
    public static bool PayGold(int num)
    {
        //判断金币数量，扣除数量后保存返回true
        if (PlayerPrefs.GetInt(DataSaveName.GoldName) >= num)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so with no saved balance only a cost
            // of 0 or less succeeds. With a balance of 100, paying 100 leaves 0 and returns true,
            // while paying 200 leaves 100 and returns false.
            PlayerPrefs.SetInt(DataSaveName.GoldName, PlayerPrefs.GetInt(DataSaveName.GoldName) - num);

            return true;

        }
        else
        {
            //显示余额不足
            CN_Manager.ShowPop("金币不足");
            return false;
        }
    }
    /// <summary>
    /// 设置金币的值
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static int SetGold(int num)
    {
        // Overwrites the balance with no range check; the returned value is read back from
        // PlayerPrefs.
        PlayerPrefs.SetInt(DataSaveName.GoldName, num);
        return PlayerPrefs.GetInt(DataSaveName.GoldName);
    }
    public static int GetGold()
    {
        if (!PlayerPrefs.HasKey(DataSaveName.GoldName))
        {
            PlayerPrefs.SetInt(DataSaveName.GoldName, 0);
        }
        return PlayerPrefs.GetInt(DataSaveName.GoldName);
    }


    public static void UpdateHUD(Text coins)
    {
        // GetGold creates the key at 0 if it is absent, so the HUD shows "0" before any gold is
        // saved.
        coins.text = GetGold().ToString();
    }
}
