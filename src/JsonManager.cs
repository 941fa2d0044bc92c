/*
 * Static constructor and AddType have empty bodies, so the class does no work.
 */
using UnityEngine;

public class JsonManager
{

    private static string TAG = "JsonManager";

    static JsonManager()
    {
    }
    private static void AddType(string Key)
    {
    }

}
