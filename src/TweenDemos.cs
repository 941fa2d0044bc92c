public partial class GeneralEventsListenersCS : global::UnityEngine.MonoBehaviour
{
    private void Awake() {
        // These limits must be set before any addListener call in Start. Event ids 0 and 1 are
        // used, so EVENTS_MAX cannot drop below 2.
        global::LeanTween.LISTENERS_MAX = 100;
        global::LeanTween.EVENTS_MAX = 2;
        // The colour is captured once, so every ping-pong starts from the original colour and
        // never from a half-tweened one.
        this.fromColor = this.GetComponent<global::UnityEngine.Renderer>().material.color;
    }

    private void Start() {
        global::LeanTween.addListener(this.gameObject, 0, new global::System.Action<global::LTEvent>(this.changeColor));
        global::LeanTween.addListener(this.gameObject, 1, new global::System.Action<global::LTEvent>(this.jumpUp));
    }

    private void jumpUp(global::LTEvent e) {
        this.GetComponent<global::UnityEngine.Rigidbody>().AddRelativeForce(global::UnityEngine.Vector3.forward * 300f);
    }

    private void changeColor(global::LTEvent e) {
        // data is the clicked object's Transform from the dispatch in OnMouseDown. Any other
        // payload on event 0 would fail this cast.
        global::UnityEngine.Transform unityEngine = (global::UnityEngine.Transform)e.data;
        // The delay grows by 0.05 s per unit of distance from the clicked object, so a listener 20
        // units away starts 1 s later and changes ripple outward.
        float num = global::UnityEngine.Vector3.Distance(unityEngine.position, this.transform.position);
        global::UnityEngine.Color to = new global::UnityEngine.Color(global::UnityEngine.Random.Range(0f, 1f), 0f, global::UnityEngine.Random.Range(0f, 1f));
        global::LeanTween.value(this.gameObject, this.fromColor, to, 0.8f).setLoopPingPong(1).setDelay(num * 0.05f).setOnUpdate(delegate(global::UnityEngine.Color col)
        {
            this.GetComponent<global::UnityEngine.Renderer>().material.color = col;
        });
    }

    private void OnCollisionEnter(global::UnityEngine.Collision collision) {
        // Layer 2 is Unity's built-in Ignore Raycast layer, and contacts with it never change
        // heading.
        if (!(collision.gameObject.layer == 2)) {
            // The int overload excludes the maximum, so the yaw rate is −180 to 179 degrees per
            // second, applied per step in FixedUpdate.
            this.towardsRotation = new global::UnityEngine.Vector3(0f, (float)global::UnityEngine.Random.Range(-180, 180), 0f);
        }
    }

    private void OnCollisionStay(global::UnityEngine.Collision collision) {
        if (!(collision.gameObject.layer == 2)) {
            // Resetting on every contact step keeps the turn going until 0.5–1.5 s after the
            // object stops touching.
            this.turnForIter = 0f;
            this.turnForLength = global::UnityEngine.Random.Range(0.5f, 1.5f);
        }
    }

    private void FixedUpdate() {
        if (this.turnForIter < this.turnForLength) {
            this.GetComponent<global::UnityEngine.Rigidbody>().MoveRotation(this.GetComponent<global::UnityEngine.Rigidbody>().rotation * global::UnityEngine.Quaternion.Euler(this.towardsRotation * global::UnityEngine.Time.deltaTime));
            this.turnForIter += global::UnityEngine.Time.deltaTime;
        }
        this.GetComponent<global::UnityEngine.Rigidbody>().AddRelativeForce(global::UnityEngine.Vector3.forward * 4.5f);
    }

    private void OnMouseDown() {
        // Holding J while clicking sends event 1, which makes every listener jump. A plain click
        // sends event 0 with the clicked transform.
        if (global::UnityEngine.Input.GetKey(global::UnityEngine.KeyCode.J)) {
            global::LeanTween.dispatchEvent(1);
        } else {
            global::LeanTween.dispatchEvent(0, this.transform);
        }
    }
}
public partial class GeneralSequencer : global::UnityEngine.MonoBehaviour
{
    private void dustCloud() {
        for (int i = 0; i < 50f; i++) {
            global::UnityEngine.GameObject gameObject = global::UnityEngine.Object.Instantiate<global::UnityEngine.GameObject>(this.dustCloudPrefab);
            // The clones are parented to avatar1, so the random x offset of ±2 is relative to the
            // avatar.
            gameObject.transform.parent = this.avatar1.transform;
            gameObject.transform.localPosition = new global::UnityEngine.Vector3(global::UnityEngine.Random.Range(-2f, 2f), 0f, 0f);
            gameObject.transform.eulerAngles = new global::UnityEngine.Vector3(0f, 0f, global::UnityEngine.Random.Range(0f, 360f));
            global::UnityEngine.Vector3 to = new global::UnityEngine.Vector3(gameObject.transform.localPosition.x, global::UnityEngine.Random.Range(2f, 4f), global::UnityEngine.Random.Range(-10f, 10f));
            global::LeanTween.moveLocal(gameObject, to, 3f * this.speedScale).setEaseOutCirc();
            global::LeanTween.rotateAround(gameObject, global::UnityEngine.Vector3.forward, 720f, 3f * this.speedScale).setEaseOutCirc();
            // The alpha tween alone destroys the clone. It shares the 3 × speedScale duration with
            // the move and rotate tweens, so those finish at the same moment.
            global::LeanTween.alpha(gameObject, 0f, 3f * this.speedScale).setEaseOutCirc().setDestroyOnComplete(true);
        }
    }
}
public partial class GeneralSimpleUiCS : global::UnityEngine.MonoBehaviour
{
    private void Start() {
        global::UnityEngine.Debug.Log("For better examples see the 4.6_Examples folder!");
        // Every tween below uses button, so the method stops here instead of throwing on each one.
        if (this.button == null) {
            global::UnityEngine.Debug.LogError("Button not assigned! Create a new button via Hierarchy->Create->UI->Button. Then assign it to the button variable");
            return;
        }
        global::LeanTween.value(this.button.gameObject, this.button.anchoredPosition, new global::UnityEngine.Vector2(200f, 100f), 1f).setOnUpdate(delegate(global::UnityEngine.Vector2 val)
        {
            this.button.anchoredPosition = val;
        }, null);
        global::LeanTween.value(base.gameObject, 1f, 0.5f, 1f).setOnUpdate(delegate(float volume)
        {
            global::UnityEngine.Debug.Log("volume:" + volume);
        });
        global::LeanTween.value(base.gameObject, base.gameObject.transform.position, base.gameObject.transform.position + new global::UnityEngine.Vector3(0f, 1f, 0f), 1f).setOnUpdate(delegate(global::UnityEngine.Vector3 val)
        {
            base.gameObject.transform.position = val;
        }, null);
        global::LeanTween.value(base.gameObject, global::UnityEngine.Color.red, global::UnityEngine.Color.green, 1f).setOnUpdate(delegate(global::UnityEngine.Color val)
        {
            // The Image is looked up on every update, and the button must carry one or the colour
            // assignment throws.
            global::UnityEngine.UI.Image image = (global::UnityEngine.UI.Image)this.button.gameObject.GetComponent(typeof(global::UnityEngine.UI.Image));
            image.color = val;
        });
        // Delays of 1–4 s with 1 s durations run these steps one after another, and the last
        // rotation ends at 5 s.
        global::LeanTween.move(this.button, new global::UnityEngine.Vector3(200f, -100f, 0f), 1f).setDelay(1f);
        global::LeanTween.rotateAround(this.button, global::UnityEngine.Vector3.forward, 90f, 1f).setDelay(2f);
        global::LeanTween.scale(this.button, this.button.localScale * 2f, 1f).setDelay(3f);
        global::LeanTween.rotateAround(this.button, global::UnityEngine.Vector3.forward, -90f, 1f).setDelay(4f).setEase(LeanTweenType.easeInOutElastic);
    }
}
public partial class GeneralUISpaceCS : global::UnityEngine.MonoBehaviour
{
    private void Start() {
        this.mainWindow.localScale = global::UnityEngine.Vector3.zero;
        global::LeanTween.scale(this.mainWindow, new global::UnityEngine.Vector3(1f, 1f, 1f), 0.6f).setEase(LeanTweenType.easeOutBack);
        global::LeanTween.alphaCanvas(this.mainWindow.GetComponent<global::UnityEngine.CanvasGroup>(), 0f, 1f).setDelay(2f).setLoopPingPong().setRepeat(2);
        this.mainParagraphText.anchoredPosition3D += new global::UnityEngine.Vector3(0f, -10f, 0f);
        // A 0→0 alpha tween hides the text at once, until the fade-in starts at 0.6 s.
        global::LeanTween.textAlpha(this.mainParagraphText, 0f, 0.6f).setFrom(0f).setDelay(0f);
        global::LeanTween.textAlpha(this.mainParagraphText, 1f, 0.6f).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f);
        // The target is read after the −10 shift, so +10 brings the paragraph back to where it was
        // laid out.
        global::LeanTween.move(this.mainParagraphText, this.mainParagraphText.anchoredPosition3D + new global::UnityEngine.Vector3(0f, 10f, 0f), 0.6f).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f);
        global::LeanTween.textColor(this.mainTitleText, new global::UnityEngine.Color(0.52156866f, 0.5686275f, 0.8745098f), 0.6f).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f).setLoopPingPong().setRepeat(-1);
        global::LeanTween.textAlpha(this.mainButton2, 1f, 2f).setFrom(0f).setDelay(0f).setEase(LeanTweenType.easeOutQuad);
        global::LeanTween.alpha(this.mainButton2, 1f, 2f).setFrom(0f).setDelay(0f).setEase(LeanTweenType.easeOutQuad);
        global::LeanTween.size(this.mainButton1, this.mainButton1.sizeDelta * 1.1f, 0.5f).setDelay(3f).setEaseInOutCirc().setRepeat(6).setLoopPingPong();
        this.pauseWindow.anchoredPosition3D += new global::UnityEngine.Vector3(0f, 200f, 0f);
        global::UnityEngine.RectTransform rectTransform = this.pauseWindow;
        // This is read after the +200 shift, so moving by −200 ends at the original position.
        global::UnityEngine.Vector3 anchoredPosition3D = this.pauseWindow.anchoredPosition3D;
        global::LeanTween.moveY(rectTransform, anchoredPosition3D.y + -200f, 0.6f).setEase(LeanTweenType.easeOutSine).setDelay(0.6f);
        // A child named PauseText must exist, or Find returns null and GetComponent throws.
        global::UnityEngine.RectTransform component = this.pauseWindow.Find("PauseText").GetComponent<global::UnityEngine.RectTransform>();
        global::UnityEngine.RectTransform rectTransform2 = component;
        global::UnityEngine.Vector3 anchoredPosition3D2 = component.anchoredPosition3D;
        global::LeanTween.moveZ(rectTransform2, anchoredPosition3D2.z - 80f, 1.5f).setEase(LeanTweenType.punch).setDelay(2f);
        global::LeanTween.rotateAroundLocal(this.pauseRing1, global::UnityEngine.Vector3.forward, 360f, 12f).setRepeat(-1);
        global::LeanTween.rotateAroundLocal(this.pauseRing2, global::UnityEngine.Vector3.forward, -360f, 22f).setRepeat(-1);
        // The window is turned away first so the tween below brings it back to its original
        // facing.
        this.chatWindow.RotateAround(this.chatWindow.position, global::UnityEngine.Vector3.up, -180f);
        global::LeanTween.rotateAround(this.chatWindow, global::UnityEngine.Vector3.up, 180f, 2f).setEase(LeanTweenType.easeOutElastic).setDelay(1.2f);
        global::LeanTween.play(this.chatRect, this.chatSprites).setLoopPingPong();
        global::LeanTween.color(this.chatBar2, new global::UnityEngine.Color(0.972549f, 0.2627451f, 0.42352942f, 0.5f), 1.2f).setEase(LeanTweenType.easeInQuad).setLoopPingPong().setDelay(1.2f);
        global::LeanTween.scale(this.chatBar2, new global::UnityEngine.Vector2(1f, 0.7f), 1.2f).setEase(LeanTweenType.easeInQuad).setLoopPingPong();
        // The full text is kept in a local before the label is cleared, and the update reads it
        // from there.
        string text = this.chatText.text;
        this.chatText.text = string.Empty;
        // RoundToInt keeps the length between 0 and text.Length, so Substring stays in range. For
        // example, with 30 characters, val 14.6 shows 15. setLoopClamp restarts typing from empty
        // each cycle.
        global::LeanTween.value(base.gameObject, 0f, (float)text.Length, 6f).setEase(LeanTweenType.easeOutQuad).setOnUpdate(delegate(float val)
        {
            this.chatText.text = text.Substring(0, global::UnityEngine.Mathf.RoundToInt(val));
        }).setLoopClamp().setDelay(2f);
        global::LeanTween.alpha(this.rawImageRect, 0f, 1f).setLoopPingPong();
    }
}
