/*
 * Serializable pair of a notice name and its CountDownTime value.
 */
using UnityEngine;

[System.Serializable]
public class NoticeDate
{
    public string name;
    public CountDownTime countDownTime;
}
