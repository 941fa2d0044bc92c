/*
 * Four LeanTween demos. GeneralEventsListenersCS objects wander under physics and react to events
 * any of them dispatches on click: a colour pulse delayed by distance from the clicked object, or
 * a forward jump. GeneralSequencer bursts dust clouds around an avatar, and the two UI demos start
 * position, rotation, scale, colour and alpha tweens from Start, mostly staggered by delays.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class GeneralEventsListenersCS : MonoBehaviour
{
    private void Awake() {
        // Set in Awake so the limits hold before any Start adds listeners; this class uses only
        // event ids 0 and 1.
        LeanTween.LISTENERS_MAX = 100;
        LeanTween.EVENTS_MAX = 2;
        fromColor = GetComponent<Renderer>().material.color;
    }

    private void Start() {
        LeanTween.addListener(gameObject, 0, new System.Action<LTEvent>(changeColor));
        LeanTween.addListener(gameObject, 1, new System.Action<LTEvent>(jumpUp));
    }

    private void jumpUp(LTEvent e) {
        GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 300f);
    }

    private void changeColor(LTEvent e) {
        Transform clicked = (Transform)e.data;
        float distance = Vector3.Distance(clicked.position, transform.position);
        Color to = new Color(Random.Range(0f, 1f), 0f, Random.Range(0f, 1f));
        // The delay is 0.05 s per unit of distance, so an object 10 units from the click starts
        // 0.5 s later; one ping-pong loop returns it to fromColor.
        LeanTween.value(gameObject, fromColor, to, 0.8f).setLoopPingPong(1).setDelay(distance * 0.05f).setOnUpdate(delegate(Color col)
        {
            GetComponent<Renderer>().material.color = col;
        });
    }

    private void OnCollisionEnter(Collision collision) {
        // Contacts with layer 2 objects don't steer; any other contact picks a new random yaw
        // rate.
        if (!(collision.gameObject.layer == 2)) {
            towardsRotation = new Vector3(0f, Random.Range(-180, 180), 0f);
        }
    }

    private void OnCollisionStay(Collision collision) {
        if (!(collision.gameObject.layer == 2)) {
            // While touching, the turn timer keeps restarting with a random 0.5 to 1.5 s length,
            // so the object keeps turning until clear.
            turnForIter = 0f;
            turnForLength = Random.Range(0.5f, 1.5f);
        }
    }

    private void FixedUpdate() {
        if (turnForIter < turnForLength) {
            // towardsRotation acts as degrees per second until turnForIter reaches turnForLength;
            // the forward push runs every step.
            GetComponent<Rigidbody>().MoveRotation(GetComponent<Rigidbody>().rotation * Quaternion.Euler(towardsRotation * Time.deltaTime));
            turnForIter += Time.deltaTime;
        }
        GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 4.5f);
    }

    private void OnMouseDown() {
        // Every listener on the event hears the dispatch, so one click recolours or launches all
        // these objects.
        if (Input.GetKey(KeyCode.J)) {
            LeanTween.dispatchEvent(1);
        } else {
            LeanTween.dispatchEvent(0, transform);
        }
    }
}
public partial class GeneralSequencer : MonoBehaviour
{
    private void dustCloud() {
        // Fifty clouds at a random x of -2 to 2 rise to a height of 2 to 4, spin twice and fade
        // over 3 s times speedScale, then destroy themselves.
        for (int i = 0; i < 50f; i++) {
            GameObject cloud = Instantiate(dustCloudPrefab);
            cloud.transform.parent = avatar1.transform;
            cloud.transform.localPosition = new Vector3(Random.Range(-2f, 2f), 0f, 0f);
            cloud.transform.eulerAngles = new Vector3(0f, 0f, Random.Range(0f, 360f));
            Vector3 to = new Vector3(cloud.transform.localPosition.x, Random.Range(2f, 4f), Random.Range(-10f, 10f));
            LeanTween.moveLocal(cloud, to, 3f * speedScale).setEaseOutCirc();
            LeanTween.rotateAround(cloud, Vector3.forward, 720f, 3f * speedScale).setEaseOutCirc();
            LeanTween.alpha(cloud, 0f, 3f * speedScale).setEaseOutCirc().setDestroyOnComplete(true);
        }
    }
}
public partial class GeneralSimpleUiCS : MonoBehaviour
{
    private void Start() {
        Debug.Log("For better examples see the 4.6_Examples folder!");
        if (button == null) {
            Debug.LogError("Button not assigned! Create a new button via Hierarchy->Create->UI->Button. Then assign it to the button variable");
            return;
        }
        // These four tweens run together over the first second; the later ones start at 1, 2, 3
        // and 4 s.
        LeanTween.value(button.gameObject, button.anchoredPosition, new Vector2(200f, 100f), 1f).setOnUpdate(delegate(Vector2 val)
        {
            button.anchoredPosition = val;
        }, null);
        LeanTween.value(gameObject, 1f, 0.5f, 1f).setOnUpdate(delegate(float volume)
        {
            Debug.Log("volume:" + volume);
        });
        LeanTween.value(gameObject, gameObject.transform.position, gameObject.transform.position + new Vector3(0f, 1f, 0f), 1f).setOnUpdate(delegate(Vector3 val)
        {
            gameObject.transform.position = val;
        }, null);
        LeanTween.value(gameObject, Color.red, Color.green, 1f).setOnUpdate(delegate(Color val)
        {
            Image image = (Image)button.gameObject.GetComponent(typeof(Image));
            image.color = val;
        });
        LeanTween.move(button, new Vector3(200f, -100f, 0f), 1f).setDelay(1f);
        LeanTween.rotateAround(button, Vector3.forward, 90f, 1f).setDelay(2f);
        LeanTween.scale(button, button.localScale * 2f, 1f).setDelay(3f);
        // Turns back the 90 degrees of the 2 s rotation, with elastic easing.
        LeanTween.rotateAround(button, Vector3.forward, -90f, 1f).setDelay(4f).setEase(LeanTweenType.easeInOutElastic);
    }
}
public partial class GeneralUISpaceCS : MonoBehaviour
{
    private void Start() {
        // Starting at zero lets the easeOutBack scale-up overshoot before settling at full size.
        mainWindow.localScale = Vector3.zero;
        LeanTween.scale(mainWindow, new Vector3(1f, 1f, 1f), 0.6f).setEase(LeanTweenType.easeOutBack);
        LeanTween.alphaCanvas(mainWindow.GetComponent<CanvasGroup>(), 0f, 1f).setDelay(2f).setLoopPingPong().setRepeat(2);
        mainParagraphText.anchoredPosition3D += new Vector3(0f, -10f, 0f);
        // Hides the paragraph at once; from 0.6 s it fades in while rising the 10 units it was
        // shifted down.
        LeanTween.textAlpha(mainParagraphText, 0f, 0.6f).setFrom(0f).setDelay(0f);
        LeanTween.textAlpha(mainParagraphText, 1f, 0.6f).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f);
        LeanTween.move(mainParagraphText, mainParagraphText.anchoredPosition3D + new Vector3(0f, 10f, 0f), 0.6f).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f);
        LeanTween.textColor(mainTitleText, new Color(0.52156866f, 0.5686275f, 0.8745098f), 0.6f).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f).setLoopPingPong().setRepeat(-1);
        LeanTween.textAlpha(mainButton2, 1f, 2f).setFrom(0f).setDelay(0f).setEase(LeanTweenType.easeOutQuad);
        LeanTween.alpha(mainButton2, 1f, 2f).setFrom(0f).setDelay(0f).setEase(LeanTweenType.easeOutQuad);
        LeanTween.size(mainButton1, mainButton1.sizeDelta * 1.1f, 0.5f).setDelay(3f).setEaseInOutCirc().setRepeat(6).setLoopPingPong();
        // Raised 200 units, then slides back down to where it started.
        pauseWindow.anchoredPosition3D += new Vector3(0f, 200f, 0f);
        LeanTween.moveY(pauseWindow, pauseWindow.anchoredPosition3D.y - 200f, 0.6f).setEase(LeanTweenType.easeOutSine).setDelay(0.6f);
        RectTransform pauseText = pauseWindow.Find("PauseText").GetComponent<RectTransform>();
        LeanTween.moveZ(pauseText, pauseText.anchoredPosition3D.z - 80f, 1.5f).setEase(LeanTweenType.punch).setDelay(2f);
        // The rings spin forever in opposite directions, one turn per 12 s and per 22 s.
        LeanTween.rotateAroundLocal(pauseRing1, Vector3.forward, 360f, 12f).setRepeat(-1);
        LeanTween.rotateAroundLocal(pauseRing2, Vector3.forward, -360f, 22f).setRepeat(-1);
        // Turned away first, then swung back 180 degrees after 1.2 s.
        chatWindow.RotateAround(chatWindow.position, Vector3.up, -180f);
        LeanTween.rotateAround(chatWindow, Vector3.up, 180f, 2f).setEase(LeanTweenType.easeOutElastic).setDelay(1.2f);
        LeanTween.play(chatRect, chatSprites).setLoopPingPong();
        LeanTween.color(chatBar2, new Color(0.972549f, 0.2627451f, 0.42352942f, 0.5f), 1.2f).setEase(LeanTweenType.easeInQuad).setLoopPingPong().setDelay(1.2f);
        LeanTween.scale(chatBar2, new Vector2(1f, 0.7f), 1.2f).setEase(LeanTweenType.easeInQuad).setLoopPingPong();
        // The text is saved and cleared, then revealed by a 0-to-length count over 6 s, rounded,
        // so at 14.6 of 30 characters 15 show; loopClamp restarts it from empty.
        string text = chatText.text;
        chatText.text = string.Empty;
        LeanTween.value(gameObject, 0f, text.Length, 6f).setEase(LeanTweenType.easeOutQuad).setOnUpdate(delegate(float val)
        {
            chatText.text = text.Substring(0, Mathf.RoundToInt(val));
        }).setLoopClamp().setDelay(2f);
        LeanTween.alpha(rawImageRect, 0f, 1f).setLoopPingPong();
    }
}
