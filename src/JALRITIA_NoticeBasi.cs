/*
 * Abstract MonoBehaviour base whose subclasses must implement success and failure callbacks.
 */
using UnityEngine;

public abstract class JALRITIA_NoticeBasi : MonoBehaviour
{
    /// <summary>
    /// 成功回调
    /// </summary>
    public abstract void SuccessCallBack();

    /// <summary>
    /// 失败回调
    /// </summary>
    public abstract void FailCallBack();

}
