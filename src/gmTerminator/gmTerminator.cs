/*
 * Static debugging helpers on the partial class gm write the active scene, object hierarchy paths,
 * component lists and button listeners to the log, and can hide or retext UI objects found by
 * name. Instance methods build RawImage and Button objects at runtime and fill them with images
 * from the LoadTheImage coroutine, which runs on sbMonoBehaviour. Music buttons switch
 * AudioListener.volume between 0 and 1 and swap between two icons, and exit buttons call into the
 * current Android activity. gmst_keydown counts down by Time.deltaTime, so it works as a per-frame
 * poll that puts the debug dumps and a caller's callback behind keys and a shared cooldown.
 * Messages to Java all pass through gmst_sendMsgToAndroid.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using UnityEngine.Networking;
namespace gmTerminator
{
    public partial class gm : MonoBehaviour
    {

        /// <summary>
        /// Logs the active scene's build index and name, then the engine version and the
        /// application's own version string, as two print lines.
        /// </summary>
        public static void gmst_showNowSencen()
        {
            UnityEngine.SceneManagement.Scene nowScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
            print(nowScene.buildIndex + "==gmst_showNowSencen==" + nowScene.name);
            print(Application.unityVersion + "  ==Application.unityVersion==Application.version==" + Application.version);
        }

        /// <summary>
        /// Returns the object's hierarchy path from its root, with the Text content appended when
        /// the object has a Text component; e.g. a Text named Label under Canvas/Panel showing
        /// "Play" gives "Canvas/Panel/Label----Text-&gt;Play".
        /// </summary>
        public static string gmst_getThePath(GameObject theGameObject)
        {
            //***返回查找到的路径***
            string thePathName = gmst_getParentPath(theGameObject, theGameObject.name);
            //***获取Text***
            Text theText = theGameObject.GetComponent<Text>();
            if (theText != null)
            {
                thePathName = thePathName + "----Text->" + theText.text;
            }

            return thePathName;

        }

        /// <summary>
        /// Recursively prepends each ancestor's name and a slash until a transform with no parent
        /// is reached; a root object returns its own name unchanged, and the recursion depth equals
        /// the number of ancestors.
        /// </summary>
        static string gmst_getParentPath(GameObject theGameObject, string returnPath)
        {
            Transform parentPath = (theGameObject.transform.parent);
            if (parentPath != null)
            {
                returnPath = (parentPath.name + "/" + returnPath);
                returnPath = gmst_getParentPath(parentPath.gameObject, returnPath) ;
            }
            return returnPath;
        }

        /// <summary>
        /// Runs the callback on every call while X is held, with no cooldown, so a per-frame caller
        /// fires it once per frame.
        /// </summary>
        public static void gmst_keydownX(gm_keydown_Action temp)
        {
            if (Input.GetKey(KeyCode.X))
            {
                temp();
            }
        }


        /// <summary>
        /// Cooldown in seconds shared by all calls to gmst_keydown; its starting value of 1 delays
        /// the first key check by about one second of frames.
        /// </summary>
        static float theConTime = 1;
        /// <summary>
        /// When called each frame, this drains theConTime by the frame time; once it drops below
        /// zero, every held key among D, P, S and X is handled in that same call and pushes the
        /// next check 10 seconds out. At 60 fps the first check comes after about 60 calls, and
        /// after a handled key the next one comes about 600 calls later.
        /// </summary>
        public static void gmst_keydown(gm_keydown_Action temp)
        {
            theConTime -= Time.deltaTime;
            if (theConTime < 0)
            {
                if(Input.GetKey(KeyCode.D))
                {
                    // Each branch sets the same 10-second delay; several keys held together still
                    // all run because the checks are separate ifs, not else-ifs.
                    theConTime = 10;
                    gmst_showAll();
                }
                if (Input.GetKey(KeyCode.P))
                {
                    theConTime = 10;
                    gmst_showAllPath();
                }
                if (Input.GetKey(KeyCode.S))
                {
                    theConTime = 10;
                    gmst_showNowSencen();
                }
                if (Input.GetKey(KeyCode.X))
                {
                    theConTime = 10;
                    temp();
                }
            }
        }


        public static void gmst_showAllPath()
        {
            string theAllname = ("");
            int index = 0;
            // Resources.FindObjectsOfTypeAll also returns inactive objects and loaded assets such
            // as prefabs, not only scene objects, so the index counts all of them.
            foreach (GameObject rootGameObject in (GameObject[])Resources.FindObjectsOfTypeAll(typeof(GameObject)))
            {
                
                print(index + "==gmst_showAllPath==>" + gmst_getThePath(rootGameObject));
                index++;
            }
            Debug.Log("-->" + theAllname);

        }

        public static void gmst_showAll()
        {
            Debug.Log("gmst_showAll-------------->");
            string theAllname = ("");
            // The array is taken once before the loop, so the label objects created inside it are
            // not visited themselves.
            foreach (GameObject rootGameObject in (GameObject[])Resources.FindObjectsOfTypeAll(typeof(GameObject)))
            {
                // Only objects with a RectTransform get a label, which restricts labels to UI
                // elements.
                if (rootGameObject.GetComponent<RectTransform>() != null)
                {
                    GameObject new_txt = new GameObject("new=" + rootGameObject.name);
                    // Parenting places the label inside the element; the random y offset between
                    // -30 and 30 keeps labels on neighbouring elements from stacking exactly on
                    // one another.
                    new_txt.transform.parent = (rootGameObject.transform);
                    new_txt.transform.localPosition = new Vector3(0, -30 + Random.value * 60, 0);
                    var label = new_txt.AddComponent<Text>();
                    label.text = "==" + rootGameObject.name;
                    label.color = new Color(1, 0, 1);
                    label.fontSize = 12;
                    label.horizontalOverflow = HorizontalWrapMode.Overflow;
                    // Uses the first installed OS font name, and a new dynamic font is created for
                    // every label.
                    label.font = Font.CreateDynamicFontFromOSFont(Font.GetOSInstalledFontNames()[0], 20);
                }
                // Every object's name is collected, with or without a label, and logged as one
                // |-separated string after the loop.
                theAllname = (theAllname + "|"+rootGameObject.transform.name) ;
            }
            Debug.Log("-->" + theAllname);
        }


        /// <summary>
        /// With no parent given, the name is looked up scene-wide with GameObject.Find; with a
        /// parent, it is a path relative to that parent's transform. A found object is deactivated;
        /// otherwise only a failure line is logged.
        /// </summary>
        public static void gmst_findTheGameObjLorbeTra(GameObject theGameObj, string theStringObj)
        {
            if (theGameObj == null)
            {
                Debug.Log("findTheGameObjLorbeTra-->willFindThe-->" + theStringObj);
                // GameObject.Find only sees active objects, so an already hidden object is
                // reported as missing here.
                GameObject designFindTemp = GameObject.Find(theStringObj);
                if (designFindTemp != null)
                {
                    Debug.Log("findTheGameObjLorbeTra-->willFindThe-->success");
                    designFindTemp.SetActive(false);
                }
                else
                {
                    Debug.Log("findTheGameObjLorbeTra-->fail-->no GameOBJ-->" + theStringObj);
                }
            }
            else
            {

                Debug.Log("findTheGameObjLorbeTra-->transform.Find-->willFindThe-->" + theStringObj);
                // Transform.Find accepts a slash-separated child path such as "Panel/Close" and
                // also finds inactive children.
                Transform findTheTransform = theGameObj.transform.Find(theStringObj);
                GameObject designFindTemp = findTheTransform != null ? findTheTransform.gameObject : null;
                if (designFindTemp != null)
                {
                    Debug.Log("findTheGameObjLorbeTra-->willFindThe-->success");
                    designFindTemp.SetActive(false);
                }
                else
                {
                    Debug.Log("findTheGameObjLorbeTra-->fail-->no GameOBJ-->" + theStringObj);
                }
            }
        }

        /// <summary>
        /// Lists only persistent listeners, the ones stored on onClick in serialized data;
        /// listeners added at runtime with AddListener, like those below, are not counted. The
        /// object must carry a Button, because onClick is read straight from GetComponent.
        /// </summary>
        public static void gmst_getTheButtonScript(GameObject the_gameObject)
        {
            Button.ButtonClickedEvent onClick = the_gameObject.GetComponent<Button>().onClick;
            for (int i = 0; i < onClick.GetPersistentEventCount(); i++)
                Debug.Log("Ugui_getTheButtonScript-->" + onClick.GetPersistentTarget(i) + "." + onClick.GetPersistentMethodName(i));
        }

        public static void gmst_getGameObjectScript(GameObject the_gameObject)
        {
            if (the_gameObject == null)
            {
                Debug.Log("Ugui_gm_getGameObjectScript-->fail-->no GameOBJ-->"  );
            }
            else
            {
                // Logs every component on the object, its Transform included, each shown by object
                // name and type.
                var ts = the_gameObject.transform.GetComponents(typeof(Component));
                for (int i = 0; i < ts.Length; i++)
                {
                    Debug.Log("Ugui_getGameObjectScript-->" + ts[i]);
                }
            }
        }

        /// <summary>
        /// Finds the Text in the same two ways as gmst_findTheGameObjLorbeTra and returns early
        /// with a log line if the object or its Text is missing, so the text is set only once a
        /// component is in hand.
        /// </summary>
        public static void gmst_findChangeText2(GameObject theGameObj, string theStringObj, string theText, int mode = 0)
        {
            Text theTextComponent;
            if (theGameObj == null)
            {
                Debug.Log("gMi_findChangeText-->willFindThe-->" + theStringObj);


                GameObject findTheGameObj = GameObject.Find(theStringObj);
                if (findTheGameObj != null)
                {
                    theTextComponent = findTheGameObj.GetComponent<Text>();
                    if (theTextComponent == null)
                    {
                        Debug.Log("gMi_findChangeText-->fail-->no Text-->" + theStringObj);
                        return;
                    }
                }
                else
                {
                    Debug.Log("gMi_findChangeText-->fail-->no GameOBJ-->" + theStringObj);
                    return;
                }
            }
            else
            {
                Debug.Log("gMi_findChangeText-->transform.Find-->willFindThe-->" + theStringObj);

                Transform findTheGameObj = theGameObj.transform.Find(theStringObj);
                if (findTheGameObj != null)
                {
                    theTextComponent = findTheGameObj.gameObject.GetComponent<Text>();
                    if (theTextComponent == null)
                    {
                        Debug.Log("gMi_findChangeText-->fail-->no Text-->" + theStringObj);
                        return;
                    }
                }
                else
                {
                    Debug.Log("gMi_findChangeText-->fail-->no GameOBJ-->" + theStringObj);
                    return;
                }
            }

            theTextComponent.text = theText;

            // Modes 1 to 9 walk the anchor grid row by row from top-left, so mode 5 gives
            // MiddleCenter and mode 7 LowerLeft; 0 and any other value keep the current alignment.
            switch (mode)
            {
                case 0:
                    break;
                case 1:
                    theTextComponent.alignment = TextAnchor.UpperLeft;
                    break;
                case 2:
                    theTextComponent.alignment = TextAnchor.UpperCenter;
                    break;
                case 3:
                    theTextComponent.alignment = TextAnchor.UpperRight;
                    break;
                case 4:
                    theTextComponent.alignment = TextAnchor.MiddleLeft;
                    break;
                case 5:
                    theTextComponent.alignment = TextAnchor.MiddleCenter;
                    break;
                case 6:
                    theTextComponent.alignment = TextAnchor.MiddleRight;
                    break;
                case 7:
                    theTextComponent.alignment = TextAnchor.LowerLeft;
                    break;
                case 8:
                    theTextComponent.alignment = TextAnchor.LowerCenter;
                    break;
                case 9:
                    theTextComponent.alignment = TextAnchor.LowerRight;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Creates a RawImage object under theParent and starts loading its texture; the object is
        /// returned at once, before the image arrives, and shows nothing until the load completes.
        /// </summary>
        public GameObject gm_create(string theName, Transform theParent, Vector3 theLocalPosition, string theUrl)
        {
            GameObject temp_gm = new GameObject(theName);
            temp_gm.transform.parent = theParent;
            temp_gm.transform.localPosition = theLocalPosition;
            temp_gm.AddComponent<RawImage>();
            // The coroutine runs on sbMonoBehaviour, so it keeps going as long as that behaviour
            // is alive, even when it is not this component.
            sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl, temp_gm));
            return temp_gm;
        }


        //沉浸模式引用  退出按钮创建
        public GameObject gm_create_Button_exit(string theName, Transform theParent, Vector3 theLocalPosition, string theUrl, Vector2 theAnchorMin, Vector2 theAnchorMax)
        {

            // Builds a UI button whose anchors and centred pivot are set before localPosition, so
            // the position is applied against the final anchors; a click calls u3dToJava_exit on
            // the current Android activity.
            GameObject temp_gm = new GameObject(theName);
            temp_gm.transform.parent = theParent;
            temp_gm.AddComponent<RectTransform>();
            temp_gm.GetComponent<RectTransform>().anchorMin = theAnchorMin;
            temp_gm.GetComponent<RectTransform>().anchorMax = theAnchorMax;
            temp_gm.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            temp_gm.GetComponent<RectTransform>().localPosition = theLocalPosition;
            temp_gm.AddComponent<RawImage>();
            temp_gm.AddComponent<Button>().onClick.AddListener(delegate()
            {
                Debug.Log("exit");
                // Each click fetches UnityPlayer.currentActivity through JNI, and the using blocks
                // release the Java references after the call.
                using (AndroidJavaClass aj = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = aj.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("u3dToJava_exit");
                    }
                }
            });

            sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl, temp_gm));
            return temp_gm;
        }

        //沉浸模式引用  退出按钮创建2
        public GameObject gm_create_Button_exit2(string theName, Transform theParent, Vector3 theLocalPosition, string theUrl, Vector2 theAnchorMin, Vector2 theAnchorMax, gm_keydown_Action temp)
        {

            // Same layout as gm_create_Button_exit, but a click runs the given callback instead of
            // calling Android.
            GameObject temp_gm = new GameObject(theName);
            temp_gm.transform.parent = theParent;
            temp_gm.AddComponent<RectTransform>();
            temp_gm.GetComponent<RectTransform>().anchorMin = theAnchorMin;
            temp_gm.GetComponent<RectTransform>().anchorMax = theAnchorMax;
            temp_gm.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            temp_gm.GetComponent<RectTransform>().localPosition = theLocalPosition;
            temp_gm.AddComponent<RawImage>();
            temp_gm.AddComponent<Button>().onClick.AddListener(delegate()
            {
                temp();
            });

            sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl, temp_gm));
            return temp_gm;
        }


        //普通引用和沉浸模式引用  菜单按钮 音乐 创建
        public void gm_create_Button_music(string theName, Transform theParent, Vector3 theLocalPosition, string theUrl, string theUrl2)
        {
            // theUrl is the icon for sound on and theUrl2 the icon for muted; the first icon is
            // picked from the volume at creation time.
            GameObject temp_gm = new GameObject(theName);
            temp_gm.transform.parent = theParent;
            temp_gm.transform.localPosition = theLocalPosition;
            temp_gm.AddComponent<RawImage>();

            temp_gm.AddComponent<Button>().onClick.AddListener(delegate()
            {
                // The toggle tests for > 0, as the initial icon below does, so a volume of 0.5
                // shows the "on" icon and the first click mutes it.
                if (AudioListener.volume > 0)
                {
                    AudioListener.volume = 0;
                    // Each click starts a fresh load of the other icon from its path instead of
                    // keeping both textures in memory.
                    sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl2, temp_gm));
                }
                else
                {
                    // Unmuting always restores full volume 1, whatever level was set before
                    // muting.
                    AudioListener.volume = 1;
                    sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl, temp_gm));
                }
            });
            if (AudioListener.volume > 0)
            {
                sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl, temp_gm));
            }
            else
            {
                sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl2, temp_gm));
            }
        }

        //普通引用和沉浸模式引用  菜单按钮 音乐 创建
        public GameObject gm_create_Button_music2(string theName, Transform theParent, Vector3 theLocalPosition, Vector2 anchorMin, Vector2 anchorMax, string theUrl, string theUrl2)
        {
            // Same toggle as gm_create_Button_music, but this version returns the object and sets
            // anchors and position only after the RawImage is added.
            GameObject temp_gm = new GameObject(theName);
            temp_gm.transform.parent = theParent;
            temp_gm.AddComponent<RawImage>();

            temp_gm.AddComponent<Button>().onClick.AddListener(delegate()
            {
                if (AudioListener.volume > 0)
                {
                    AudioListener.volume = 0;
                    sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl2, temp_gm));
                }
                else
                {
                    AudioListener.volume = 1;
                    sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl, temp_gm));
                }
            });
            if (AudioListener.volume > 0)
            {
                sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl, temp_gm));
            }
            else
            {
                sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl2, temp_gm));
            }

            // RawImage requires a RectTransform, so adding it gave the object one and this
            // GetComponent finds it; localPosition is set after the anchors.
            temp_gm.GetComponent<RectTransform>().anchorMin = anchorMin;
            temp_gm.GetComponent<RectTransform>().anchorMax = anchorMax;
            temp_gm.transform.localPosition = theLocalPosition;
            return temp_gm;
        }


        /// <summary>
        /// Yields until the request finishes; on success it replaces the RawImage texture and
        /// resizes the rect to the texture's pixel size, e.g. a 64x64 image gives a 64x64 rect. On
        /// error the old texture stays and nothing is logged.
        /// </summary>
        private IEnumerator LoadTheImage(string theUrl, GameObject theGameOBJ)
        {

            Debug.Log("传入的URL：" + theUrl);
            WWW www = new WWW("jar:file://" + theUrl);
            yield return www;

            if (string.IsNullOrEmpty(www.error))
            {
                Texture2D img = www.texture;
                // The texture a previous load gave this image is released before it is replaced.
                if (theGameOBJ.GetComponent<RawImage>().texture != null)
                    Object.Destroy(theGameOBJ.GetComponent<RawImage>().texture);
                theGameOBJ.GetComponent<RawImage>().texture = img;
                theGameOBJ.GetComponent<RawImage>().SetNativeSize();
            }
            // Disposal runs whether or not the load failed.
            www.Dispose();
        }
        // send the message to Android

        public static void gmst_sendMsgToAndroid(string methodName, string msg = null)
        {
            // Calls a Java method on the current Android activity; a null msg calls it with no
            // arguments, any other with one string argument, so the Java method's parameters must
            // match.
            Debug.Log("SendMsgToAndroid " + methodName + " and msg is " + msg);
            using (AndroidJavaClass aj = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = aj.GetStatic<AndroidJavaObject>("currentActivity"))
                {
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

        /// <summary>
        /// Logs every Text on the object and all its descendants, inactive ones included, since
        /// GetComponentsInChildren&lt;Transform&gt;(true) also returns the object's own Transform;
        /// it ends with a count or a not-found line.
        /// </summary>
        public static void lz_gmst_GetTextFromChild(GameObject the_gameObject)
        {

            int findChildNumber = 0;

            foreach (Transform item in the_gameObject.GetComponentsInChildren<Transform>(true))
            {
                if (item.gameObject.GetComponent<Text>() != null)
                {
                    Debug.Log("Lz_Ugui_gm_      " + "--FatherName:" + the_gameObject.name + "          ChildName:" + item.name + "      Text:" + item.gameObject.GetComponent<Text>().text);
                    findChildNumber++;
                }
            }
            if (findChildNumber == 0)
            {
                Debug.Log("Lz_Ugui_gm_GetTextFromChild  Sorry I Can't Find Text with this GameObj");
            }
            else
            {
                Debug.Log("Lz_Ugui_gm_GetTextFromChild  Query completed, " + findChildNumber + " locations found");
            }
        }

        /// <summary>
        /// 发送消息给via,在via接收到消息之后再确定是哪一条消息，再根据消息确定要执行什么操作
        /// </summary>
        /// <param name="msg">要发送的消息</param>
        /// <param name="CallBackObjName">返回结果所使用的物体名字</param>
        /// <param name="CallBackMethodName">返回结果所使用的物体方法</param>
        public static void lz_gmst_SendMessageToJava(string msg, string CallBackObjName, string CallBackMethodName)
        {
            // A non-null msg goes to the Java method u3dToJava_msg; a null msg calls
            // u3dToJava_exit instead. The callback object and method names are only written to the
            // log, not sent to Java.
            try
            {
                if (msg != null)
                {
                    gmst_sendMsgToAndroid("u3dToJava_msg", msg);
                    Debug.Log("SendMsg_msg " + msg + " Your CallBack Path is:(" + "\"" + CallBackObjName + "\"" + "," + "\"" + CallBackMethodName + "\"");
                }
                else
                {
                    gmst_sendMsgToAndroid("u3dToJava_exit");
                    Debug.Log("SendMsg_exit " + msg + " Your CallBack Path is:(" + "\"" + CallBackObjName + "\"" + "," + "\"" + CallBackMethodName + "\"");
                }
            }
            catch (System.Exception e)
            {
                // Exceptions stop here: one whose text mentions UnityPlayerActivity logs a short
                // failure line, any other logs the full exception, and the caller never sees
                // either.
                if (e.ToString().Contains("UnityPlayerActivity"))
                {
                    Debug.Log("SendMsg_Fail  " + msg + "  Your CallBack Path is:(" + "\"" + CallBackObjName + "\"" + "," + "\"" + CallBackMethodName + "\"");
                }
                else
                {
                    Debug.Log("gmst_sendMsgToAndroid=" + msg + "=" + e);
                }
            }
           
        }

    }

}

namespace gmTerminator
{
    public partial class gm
    {
        /// <summary>
        /// Optional host for the image-loading coroutines; unset by default.
        /// </summary>
        MonoBehaviour sbBehaviour;
        /// <summary>
        /// Falls back to this component when sbBehaviour is unset or destroyed, because Unity's
        /// bool conversion treats a destroyed object as false.
        /// </summary>
        public MonoBehaviour sbMonoBehaviour { get { return sbBehaviour ? sbBehaviour : this; } set { sbBehaviour = value; } }
    }
}
