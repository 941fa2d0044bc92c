/*
 * Singleton bridge between the game and the Android activity. The u3dToJava_ methods call Java
 * methods of the same name on UnityPlayer.currentActivity, and the javaToU3d_ methods receive
 * string values that set the public switch fields, supply image URLs or report purchase results.
 * Start sends the init request, and javaToU3d_InitEnd sets isInit and applies the log switch. A
 * purchase request stores its success and failure callbacks in static fields that javaToU3d_back
 * later invokes. When isShenHeBao is not "0", init, purchase and exit can finish locally without
 * contacting Android.
 */
using System.Collections.Generic;
using UnityEngine;

public class LorbetraPay : MonoBehaviour
{

    public static LorbetraPay Instance = null;

    /// <summary>
    /// Filled by SetUrl; entries accumulate across calls and duplicates are kept.
    /// </summary>
    public List<string> ImaUrl { get; private set; } //存储URL
    private bool isSetUrl;
    public bool isInit { get; private set; } //SDK 是否初始化完成
    public bool isBuy;//是否购买过礼包

    //SDK控制方法
    public string isHeiBao = "0"; //引导购买
    /// <summary>
    /// Compared as != "0" in u3dToJava_initQuest and u3dToJava_exit but as == "1" in u3dToJava_msg,
    /// so a value such as "2" skips Android at init and exit yet still sends purchase messages.
    /// </summary>
    public string isShenHeBao = "0"; //审核包
    public string isShowShop = "0"; //开关商店界面
    public string isShowNotice = "0"; //开关礼包
    public string isShowAD = "0"; //广告开关
    public string isShowNT = "0"; //小窝悬浮icon的开关信号
    /// <summary>
    /// Applied to Debug.unityLogger only inside javaToU3d_InitEnd, so javaToU3d_isShowLog must
    /// arrive before that call to take effect.
    /// </summary>
    public bool isShowLog = true; //true 打开日志log显示，false为关闭日志log显示


    /// <summary>
    /// Static, so each u3dToJava_msg call replaces the previous request's callbacks, and they stay
    /// set after firing.
    /// </summary>
    private static Callback PaySuccessCallback;
    private static Callback NoPaySdkCallback;

    private string TAG = "LorbetraPay";
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Destroy takes effect at the end of the frame, so the resets below still run on this
            // copy.
            Destroy(gameObject);
        }
        isBuy = false;
        isInit = false;
        ImaUrl = new List<string>();
    }

    // Use this for initialization
    void Start()
    {
        u3dToJava_initQuest();
    }


    private void u3dToJava_initQuest()
    {
        Debug.Log(TAG + " u3dToJava_initQuest =JALRITIA= 游戏层初始化");
        //审核包设置为1初始化结束
        if (isShenHeBao != "0")
        {
            // isInit becomes true without the Android round trip, so javaToU3d_InitEnd and its log
            // setting are not applied on this path.
            isInit = true;
            return;
        }
        SendMsgToAndroid("u3dToJava_initQuest");
    }


    /// <summary>
    /// 通信方法
    /// </summary>
    /// <param name="str"></param>
    public void u3dToJava_msg(string str, Callback success, Callback fail)
    {
        Debug.Log(TAG + " u3dToJava_msg == " + str);

        // Only request codes "0", "1" and "2" set isBuy on success; other codes run the success
        // callback unwrapped.
        if (str == "0" || str == "1" || str == "2")
        {
            PaySuccessCallback = () =>
            {
                isBuy = true;
                success();
            };
        }
        else
        {
            PaySuccessCallback = success;
        }
        NoPaySdkCallback = fail;

        //审核包设置为1,不启动SDK,直接调用成功回调
        if (isShenHeBao == "1")
        {
            Debug.Log(TAG + " is ShenHeBao.");
            // Success fires before this method returns, and the failure callback is never used on
            // this path.
            if (PaySuccessCallback != null)
            {
                PaySuccessCallback();
            }
            return;
        }
        SendMsgToAndroid("u3dToJava_msg", str);
    }

    public void u3dToJava_exit()
    {
        Debug.Log(TAG + " u3dToJava_exit");
        //审核包退出，直接退出程序
        if (isShenHeBao != "0")
        {
            // Quits directly instead of asking Android, using the same isShenHeBao test as the
            // init path.
            Application.Quit();
            return;
        }
        SendMsgToAndroid("u3dToJava_exit");
    }
    /// <summary>
    /// 展示素材图片
    /// </summary>
    /// <param name="id"></param>
    public void u3dToJava_showUrl(string id)
    {
        Debug.Log(TAG + "u3dToJava_showUrl " + id);
        SendMsgToAndroid("u3dToJava_showUrl", id);
    }

    /// <summary>
    /// 素材图片点击
    /// </summary>
    /// <param name="id"></param>
    public void u3dToJava_clickUrl(string id)
    {
        Debug.Log(TAG + "u3dToJava_clickUrl " + id);
        SendMsgToAndroid("u3dToJava_clickUrl", id);
    }

    public void javaToU3d_setUrl(string str = "")
    {
        Debug.Log(TAG + "javaToU3d_setUrl " + str);
        SetUrl(str);
    }


    public void javaToU3d_back(string str)
    {
        Debug.Log(TAG + " javaToU3d_back == " + str);
        // Only "Fail" or "fail" counts as failure; any other string runs the stored success
        // callback.
        if (str == "Fail" || str == "fail")
        {
            if (NoPaySdkCallback != null)
            {
                NoPaySdkCallback();
            }
            return;
        }
        if (PaySuccessCallback != null)
        {
            PaySuccessCallback();
        }
    }
    /// <summary>
    /// 接收礼包参数
    /// </summary>
    /// <param name="str"></param>
    public void javaToU3d_isShowNotice(string str)
    {
        Debug.Log(TAG + " javaToU3d_isShowNotice == " + str);
        // Read by CN_Manager.ShowNotice, where "0" suppresses notices.
        isShowNotice = str;
    }
    /// <summary>
    /// 接收商店参数
    /// </summary>
    /// <param name="str"></param>
    public void javaToU3d_isShowShop(string str)
    {
        Debug.Log(TAG + " javaToU3d_isShowShop == " + str);
        isShowShop = str;
    }


    public void javaToU3d_isShenHeBao(string str)
    {
        Debug.Log(TAG + " javaToU3d_isShenHeBao == " + str);
        isShenHeBao = str;
    }

    public void javaToU3d_isShowAD(string str)
    {
        Debug.Log(TAG + "javaToU3d_haveisShowAD == " + str);
        isShowAD = str;
    }


    public void javaToU3d_isShowLog(string str)
    {

        Debug.Log(TAG + "javaToU3d_isShowLog == " + str);
        isShowLog = str != "0";
    }


    public void javaToU3d_isHeiBao(string str)
    {
        Debug.Log(TAG + "javaToU3d_isHeiBao == " + str);
        isHeiBao = str;
    }

    public void javaToU3d_InitEnd()
    {
        Debug.Log(TAG + "javaToU3d_InitEnd");
        // Turns Unity logging on or off for the whole app according to isShowLog.
        Debug.unityLogger.logEnabled = isShowLog;
        isInit = true;
    }

    public void javaToU3d_GetGold(string str)
    {
        Debug.Log(TAG + " javaToU3d_GetGold == " + str);
        Debug.LogError(TAG + "这里需要补道具");
        switch (str)
        {
            case "0":
                break;
            case "1":
                break;
            case "2":
                break;
            case "3":
                break;
        }

    }


    public void SetUrl(string str)
    {
        Debug.Log(TAG + "开始传入URL");
        // Example: "a||b|" splits into a, empty, b, empty, and only a and b are added. The default
        // empty argument adds nothing but still sets isSetUrl.
        string[] url = str.Split('|');
        if (url == null)
        {
            return;
        }
        for (int i = 0; i < url.Length; i++)
        {
            if (url[i] != null && url[i] != string.Empty)
            {
                Debug.Log(TAG + " 传入URL为 " + url[i]);
                ImaUrl.Add(url[i]);
            }
        }
        isSetUrl = true;
    }

    void SendMsgToAndroid(string methodName, string msg = null)
    {
        Debug.Log(TAG + " " + methodName + " and msg is " + msg);
        // The using blocks release the Java references after each call.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // A null msg selects the Java method with no arguments; otherwise msg is passed as
                // its single string argument.
                if (msg == null)
                {
                    jo.Call(methodName);
                }
                else
                {
                    jo.Call(methodName, msg);
                }
            }
        }
    }
}
